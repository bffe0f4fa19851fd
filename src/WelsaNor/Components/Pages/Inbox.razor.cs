/*
 * Shows the inbox page as either a loading spinner or a fixed notice that no messages were found.
 * A flag chooses between them, and initialization clears that flag. After the first render, the
 * component asks the browser to load the page stylesheet once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace WelsaNor.Components.Pages
{
    [Route("/Inbox")]    
    public class Inbox : ComponentBase
    {
        [Inject]
        private HttpClient Http { get; set; }

        [Inject]
        private IJSRuntime JS { get; set; }

        /// <summary>
        /// Starts true, so the first render shows the spinner. OnInitializedAsync sets it to false,
        /// and from then on only the notice is rendered.
        /// </summary>
        private bool _isLoading = true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (_isLoading)
            {
                builder.AddMarkupContent(0, "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\"><i class=\"fas fa-spinner fa-spin fa-2x\"></i>\r\n        <p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>");
                return;
            }

            builder.AddMarkupContent(1, "<div class=\"alert alert-info mt-4\">\r\n        No messages found for this account.\r\n    </div>");
        }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                _isLoading = false;
                StateHasChanged();
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error fetching images: {ex.Message}");
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Runs only on the first render, so the stylesheet is requested once per component
                // instance. "loadCss" must be a JavaScript function that the page defines.
                await JS.InvokeVoidAsync("loadCss", "css/Inbox.css");
            }
        }
    }
}
