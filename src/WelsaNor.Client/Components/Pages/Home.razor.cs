/*
 * A home page component that renders a time-based greeting, an intro paragraph and a grid of
 * category links, all built by hand through the render tree builder rather than from Razor markup.
 * OnInitialized picks the greeting from the local hour. OnInitializedAsync then sets the loaded
 * flag, which switches BuildRenderTree from the spinner markup to the full page. After the first
 * render, a JavaScript function is invoked once to load the page stylesheet.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace WelsaNor.Components.Pages
{
    /// <summary>
    /// Maps the site root path to this component, so it serves as the landing page.
    /// </summary>
    [Route("/")]
    public class Home : ComponentBase
    {
        /// <summary>
        /// Raw HTML for the spinner shown while _isLoaded is false; it is inserted as markup, not
        /// encoded text.
        /// </summary>
        private const string LoadingMarkup =
            "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\"><i class=\"fas fa-spinner fa-spin fa-2x\"></i>\r\n" +
            "        <p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>";

        private const string IntroMarkup =
            "<p>\r\n" +
            "                Welcome to <strong>JalsaNia</strong> <br>\r\n" +
            "                your place to find the perfect home or flatmate.\r\n" +
            "            </p>";

        /// <summary>
        /// Five category links: Roommates on its own full-width row, then Carpooling and Rooms,
        /// then Flats and Houses, two per row.
        /// </summary>
        private const string CategoriesMarkup =
            "<div class=\"container category-list-mobile\">" +
            "<div class=\"row justify-content-center mb-3\"><div class=\"col-12 col-sm-10\">" +
            "<a href=\"/RoommatesQues\" class=\"cat-panel warning d-flex flex-column align-items-center text-center p-3 h-100\"><i class=\"fa-solid fa-user-group fa-2x mb-2\"></i>\r\n" +
            "                        <div><span class=\"fw-bold d-block\">Roommates</span>\r\n" +
            "                            <small class=\"text-wrap d-block\">Find your perfect match for shared living</small></div></a></div></div>\r\n" +
            "\r\n" +
            "            \r\n" +
            "            <div class=\"row g-3 mb-3\"><div class=\"col-6\">" +
            "<a href=\"/Carpooling\" class=\"cat-panel d-flex flex-column align-items-center text-center p-3 h-100\"><i class=\"fa-solid fa-car-side fa-2x mb-2\"></i>\r\n" +
            "                        <div><span class=\"fw-bold d-block\">Carpooling</span>\r\n" +
            "                            <small class=\"text-wrap d-block\">Share rides, save costs, meet people</small></div></a></div>\r\n" +
            "                <div class=\"col-6\">" +
            "<a href=\"/Rooms\" class=\"cat-panel d-flex flex-column align-items-center text-center p-3 h-100\"><i class=\"fa-solid fa-bed fa-2x mb-2\"></i>\r\n" +
            "                        <div><span class=\"fw-bold d-block\">Rooms</span>\r\n" +
            "                            <small class=\"text-wrap d-block\">Browse available single rooms</small></div></a></div></div>\r\n" +
            "\r\n" +
            "            \r\n" +
            "            <div class=\"row g-3\"><div class=\"col-6\">" +
            "<a href=\"/Flats\" class=\"cat-panel d-flex flex-column align-items-center text-center p-3 h-100\"><i class=\"fa-solid fa-building fa-2x mb-2\"></i>\r\n" +
            "                        <div><span class=\"fw-bold d-block\">Flats</span>\r\n" +
            "                            <small class=\"text-wrap d-block\">Perfect for students or small groups</small></div></a></div>\r\n" +
            "                <div class=\"col-6\">" +
            "<a href=\"/Houses\" class=\"cat-panel d-flex flex-column align-items-center text-center p-3 h-100\"><i class=\"fa-solid fa-house fa-2x mb-2\"></i>\r\n" +
            "                        <div><span class=\"fw-bold d-block\">Houses</span>\r\n" +
            "                            <small class=\"text-wrap d-block\">Spacious places for families or friends</small></div></a></div></div></div>";

        [Inject]
        private IJSRuntime JS { get; set; } = null!;
        private string GreetingMessage { get; set; } = string.Empty;
        /// <summary>
        /// Gates BuildRenderTree between the loading markup and the full page; only
        /// OnInitializedAsync sets it.
        /// </summary>
        private bool _isLoaded = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The early return means none of the frames numbered 1 to 11 are emitted while
            // loading.
            if (!_isLoaded)
            {
                // The spinner uses sequence 0, distinct from the loaded branch's numbers, so the
                // renderer diffs the two branches as separate frames.
                builder.AddMarkupContent(0, LoadingMarkup);
                return;
            }

            // The outer div opened here stays open until the final CloseElement, so the header and
            // categories are nested inside it.
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "container-fluid overflow-auto py-3");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "welcome-header");
            builder.OpenElement(5, "h2");
            // AddContent HTML-encodes the greeting, while the emoji and the constants below go
            // through AddMarkupContent as raw HTML.
            builder.AddContent(6, GreetingMessage);
            builder.AddMarkupContent(7, " 👋");
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n            ");
            builder.AddMarkupContent(9, IntroMarkup);
            // Closes the welcome-header div, so the categories markup that follows is a sibling of
            // the header, not inside it.
            builder.CloseElement();

            builder.AddMarkupContent(10, "\r\n\r\n\r\n        ");
            builder.AddMarkupContent(11, CategoriesMarkup);
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Setting the flag and calling StateHasChanged asks for a re-render that shows the
                // page instead of the spinner.
                _isLoaded = true;
                StateHasChanged();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error fetching images: " + ex.Message);
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // firstRender is true only once per component instance, so the stylesheet load is not
            // repeated on later re-renders.
            if (firstRender)
            {
                // Load external CSS after first render to avoid conflicts
                await JS.InvokeVoidAsync("loadCss", "css/home.css");
            }
        }

        /// <summary>
        /// Runs before OnInitializedAsync, so GreetingMessage is already set when the page first
        /// renders its loaded content.
        /// </summary>
        protected override void OnInitialized()
        {
            // Uses the running machine's local clock, for example 11 gives Good Morning, 12 to 17
            // give Good Afternoon, and 18 or later gives Good Evening.
            var hour = DateTime.Now.Hour;
            if (hour < 12)
                GreetingMessage = "Good Morning";
            else if (hour < 18)
                GreetingMessage = "Good Afternoon";
            else
                GreetingMessage = "Good Evening";
        }
    }
}
