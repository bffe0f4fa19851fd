/*
 * Shows fixed contact details and a three-field message form, and posts the form to
 * /api/SaveContactMessage. The first render shows a spinner; OnAfterRenderAsync then has the
 * browser load the page stylesheet, sets _isCssLoaded and re-renders with the form. Each field is
 * bound on change to Title, Contactdetails or Messagebody. SubmitForm sends the three as one JSON
 * object, shows the server's reply text in a browser alert and clears the fields; any failure is
 * shown as an alert and leaves the fields as typed.
 */
#pragma warning disable 1591

namespace WelsaNor.Components.Pages
{
    #line hidden
    using System;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using global::Microsoft.JSInterop;
#nullable restore
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/contact")]
    public class Contact : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // _isCssLoaded is false on the first render, so the form appears only after the
            // re-render requested in OnAfterRenderAsync.
            if (!_isCssLoaded)
            {
#nullable restore
#line 6 "Contact.razor"
            __builder.AddMarkupContent(0, "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\"><i class=\"fas fa-spinner fa-spin fa-2x\"></i>\r\n        <p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>");

#line default
#line hidden
#nullable disable

                
#line 45 "Contact.razor"
                           return;

#line default
#line hidden
#nullable restore

            }

#line default
#line hidden
#nullable disable
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "container-fluid overflow-auto py-3");
            // Fixed contact lines shown above the form; nothing here depends on component state.
            __builder.AddMarkupContent(3, "<div class=\"mb-4 text-center\"><p class=\"mb-1\" data-i18n=\"contact_email\"><strong>Email:</strong> <a href=\"mailto:hello@flatshare.example\">hello@flatshare.example</a></p>\r\n            <p data-i18n=\"contact_phone\"><strong>Phone:</strong> <a href=\"tel:+35700000000\">+357 00000000</a></p></div>\r\n\r\n        \r\n        ");
            __builder.OpenElement(4, "form");
            // Submitting the form calls SubmitForm; the required inputs below make the browser
            // block a normal submit while any field is blank.
            __builder.AddAttribute(5, "onsubmit", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.EventArgs>(this, 
#nullable restore
#line 54 "Contact.razor"
                                                                                            SubmitForm

#line default
#line hidden
#nullable disable
            ));
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "mb-3");
            __builder.AddMarkupContent(8, "<label for=\"name\" class=\"form-label\" data-i18n=\"contact_your_name\">Your Name</label>\r\n                ");
            __builder.OpenElement(9, "input");
            __builder.AddAttribute(10, "type", "text");
            __builder.AddAttribute(11, "class", "form-control");
            __builder.AddAttribute(12, "placeholder", "Enter your name");
            __builder.AddAttribute(13, "data-i18n-placeholder", "placeholder_name");
            __builder.AddAttribute(14, "required");
            // Displays the current Title value; the onchange binder below writes edits back.
            __builder.AddAttribute(15, "value", BindConverter.FormatValue(
#nullable restore
#line 57 "Contact.razor"
                                                                                                                              Title

#line default
#line hidden
#nullable disable
            ));
            // Bound on change, so Title updates when the field loses focus or the form is
            // submitted, not on each keystroke.
            __builder.AddAttribute(16, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Title = __value, 
#nullable restore
#line 57 "Contact.razor"
                                                                                                                                      Title

#line default
#line hidden
#nullable disable
            ));
            // Tells the renderer this element updates its own value attribute, so the bound value
            // and the field stay in step.
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n\r\n            ");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "mb-3");
            __builder.AddMarkupContent(20, "<label for=\"email\" class=\"form-label\" data-i18n=\"contact_info\">Your Contact Info</label>\r\n                ");
            __builder.OpenElement(21, "input");
            __builder.AddAttribute(22, "type", "text");
            __builder.AddAttribute(23, "class", "form-control");
            __builder.AddAttribute(24, "placeholder", "Enter your contact info");
            __builder.AddAttribute(25, "data-i18n-placeholder", "placeholder_email");
            __builder.AddAttribute(26, "required");
            // Contact info field, bound to Contactdetails the same way as the name field.
            __builder.AddAttribute(27, "value", BindConverter.FormatValue(
#nullable restore
#line 66 "Contact.razor"
                                                                                                                                        Contactdetails

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(28, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Contactdetails = __value, 
#nullable restore
#line 66 "Contact.razor"
                                                                                                                                                Contactdetails

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\r\n\r\n            ");
            __builder.OpenElement(30, "div");
            __builder.AddAttribute(31, "class", "mb-3");
            __builder.AddMarkupContent(32, "<label for=\"message\" class=\"form-label\" data-i18n=\"contact_message\">Message</label>\r\n                ");
            __builder.OpenElement(33, "textarea");
            __builder.AddAttribute(34, "class", "form-control");
            __builder.AddAttribute(35, "rows", "4");
            __builder.AddAttribute(36, "placeholder", "Write your message...");
            __builder.AddAttribute(37, "data-i18n-placeholder", "placeholder_message");
            __builder.AddAttribute(38, "required");
            // The message textarea uses the same change binding, into Messagebody.
            __builder.AddAttribute(39, "value", BindConverter.FormatValue(
#nullable restore
#line 75 "Contact.razor"
                                                                                                                    Messagebody

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(40, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Messagebody = __value, 
#nullable restore
#line 75 "Contact.razor"
                                                                                                                          Messagebody

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\r\n\r\n            ");
            __builder.AddMarkupContent(42, "<button type=\"submit\" class=\"btn btn-warning w-100\" data-i18n=\"contact_send_button\">\r\n                Send Message\r\n            </button>");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
#nullable restore
#line 81 "Contact.razor"
       
    /// <summary>
    /// Gates the spinner in BuildRenderTree; set only after the stylesheet call returns.
    /// </summary>
    private bool _isCssLoaded;
    /// <summary>
    /// Holds the last successful response body, which is also the alert text.
    /// </summary>
    private string? result;
    /// <summary>
    /// Bound fields start as empty strings so the request never carries null values.
    /// </summary>
    private string Title = "";
    private string Contactdetails = "";
    private string Messagebody = "";

    /// <summary>
    /// OnAfterRenderAsync does not trigger a render by itself, so StateHasChanged is needed to swap
    /// the spinner for the form. Checking firstRender keeps that from looping into endless renders.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JS.InvokeVoidAsync("loadCss", "css/Contact.css");
            _isCssLoaded = true;
            StateHasChanged();

        }
    }

    /// <summary>
    /// Posts, checks the status, alerts the reply and clears the fields; the event callback
    /// re-renders afterwards, so the cleared values show in the inputs.
    /// </summary>
    private async Task SubmitForm()
    {
        try
        {
            // The anonymous object's properties become the JSON fields; PostAsJsonAsync uses web
            // defaults, so they are sent camel-cased.
            var response = await Http.PostAsJsonAsync("/api/SaveContactMessage", new { Title = Title, Contactdetails = Contactdetails, Messagebody = Messagebody });
            // Throws on any non-success status, sending control to the catch before the fields are
            // cleared.
            response.EnsureSuccessStatusCode();
            result = await response.Content.ReadAsStringAsync();

            await JS.InvokeVoidAsync("alert", result);
            // Clear form fields
            Title = string.Empty;
            // Reached only after a successful send, so a failed request keeps everything the user
            // typed.
            Contactdetails = string.Empty;
            Messagebody = string.Empty;


        }
        catch (Exception ex)
        {
            // Network errors, bad status codes and JS failures all end here as one alert prefixed
            // "Request failed: ".
            await JS.InvokeVoidAsync("alert", "Request failed: " + ex.Message);
        }
    }

#line default
#line hidden
#nullable disable
        /// <summary>
        /// HttpClient whose base address resolves the relative form endpoint.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private HttpClient Http { get; set; } = default!;
        /// <summary>
        /// JS runtime used for the stylesheet loader and the alerts.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JS { get; set; } = default!;
    }
}
#pragma warning restore 1591
