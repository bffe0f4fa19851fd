/*
 * Renders the combined terms and privacy page only after its stylesheet has been requested. The
 * first render emits a spinner. The first after-render callback asks the browser to load the page
 * CSS, sets a flag and forces a second render, which builds the full content. The content is
 * mostly fixed markup blocks tagged with data-i18n keys, plus an effective-date paragraph filled
 * in from the current date on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace WelsaNor.Components.Pages
{
    [Route("/Policies")]
    public class Policies : ComponentBase
    {
        /// <summary>
        /// Switches between the spinner and the page body. Only OnAfterRenderAsync sets it, so the
        /// body appears no earlier than the second render.
        /// </summary>
        private bool _isCssLoaded = false;

        [Inject]
        private IJSRuntime JS { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!_isCssLoaded)
            {
                // Sequence 0 is used only by this branch, and the body uses 1 onward. Each call
                // keeps a fixed literal so the renderer can match frames between renders when the
                // branch switches.
                builder.AddMarkupContent(0, "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\"><i class=\"fas fa-spinner fa-spin fa-2x\"></i>\r\n        <p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>");
                return;
            }

            // Outer scrolling container that wraps both the terms and the privacy sections.
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "container-fluid overflow-auto py-3");
            // The whole terms section goes out as one raw markup string. It is inserted as HTML
            // without encoding, so any edit must keep it well-formed.
            builder.AddMarkupContent(3, "<div class=\"section\"><h2 data-i18n=\"terms_title\">Terms & Conditions</h2>\r\n        <p data-i18n=\"terms_intro\">\r\n            Welcome to jalsania.com. By using our platform to find a roommate, share rides, or rent properties, you agree to the following terms and conditions.\r\n        </p>\r\n\r\n        <h3 data-i18n=\"terms_account\">1. Account Responsibility</h3>\r\n        <ul><li data-i18n=\"terms_account_1\">You are responsible for the accuracy of the information you provide.</li>\r\n            <li data-i18n=\"terms_account_2\">We reserve the right to ban or remove any account that is found to be unreliable, fraudulent, or abusive.</li></ul>\r\n\r\n        <h3 data-i18n=\"terms_content\">2. Content & Advertisements</h3>\r\n        <ul><li data-i18n=\"terms_content_1\">All ads and photos submitted by users go through a moderation and validation process before being published online.</li>\r\n            <li data-i18n=\"terms_content_2\">We may reject content that is misleading, inappropriate, or violates our guidelines.</li></ul>\r\n\r\n        <h3 data-i18n=\"terms_usage\">3. Use of the Platform</h3>\r\n        <ul><li data-i18n=\"terms_usage_1\">You agree to use the platform lawfully and respectfully.</li>\r\n            <li data-i18n=\"terms_usage_2\">Do not spam, harass, or impersonate other users.</li>\r\n            <li data-i18n=\"terms_usage_3\">Do not post illegal or misleading content.</li></ul>\r\n\r\n        <h3 data-i18n=\"terms_liability\">4. Liability</h3>\r\n        <p data-i18n=\"terms_liability_text\">\r\n            While we strive to maintain a safe environment, we are not responsible for the outcome of user interactions. Always exercise judgment when dealing with other users.\r\n        </p>\r\n\r\n        <h3 data-i18n=\"terms_modifications\">5. Modifications</h3>\r\n        <p data-i18n=\"terms_modifications_text\">\r\n            These terms may be updated at any time. Continued use of the platform implies acceptance of the latest terms and conditions.\r\n        </p></div>\r\n\r\n    ");
            // The privacy section is built from separate calls so that the date paragraph below
            // can be injected as dynamic content between the fixed blocks.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "section");
            builder.AddMarkupContent(6, "<h2 data-i18n=\"privacy_title\">Privacy & Policy</h2>\r\n        ");
            builder.AddMarkupContent(7, "<p data-i18n=\"privacy_intro\">\r\n            At jalsania.com, your privacy is important to us. This policy outlines how we collect, use, and protect your personal data when you use our platform to rent properties or share rides.\r\n        </p>\r\n\r\n        ");
            builder.AddMarkupContent(8, "<h3 data-i18n=\"privacy_collection\">1. Information We Collect</h3>\r\n        ");
            builder.AddMarkupContent(9, "<ul><li data-i18n=\"privacy_collection_1\">Personal details (name, email, phone number) when you register or contact others.</li>\r\n            <li data-i18n=\"privacy_collection_2\">Location data to match you with nearby listings or car shares.</li>\r\n            <li data-i18n=\"privacy_collection_3\">Communication between users via our platform (for safety and quality assurance).</li></ul>\r\n\r\n        ");
            builder.AddMarkupContent(10, "<h3 data-i18n=\"privacy_usage\">2. How We Use Your Information</h3>\r\n        ");
            builder.AddMarkupContent(11, "<ul><li data-i18n=\"privacy_usage_1\">To connect users with suitable property rentals or ride shares.</li>\r\n            <li data-i18n=\"privacy_usage_2\">To personalize user experience and improve service offerings.</li>\r\n            <li data-i18n=\"privacy_usage_3\">To ensure safety and prevent fraudulent activity.</li></ul>\r\n\r\n        ");
            builder.AddMarkupContent(12, "<h3 data-i18n=\"privacy_sharing\">3. Data Sharing</h3>\r\n        ");
            builder.AddMarkupContent(13, "<p data-i18n=\"privacy_sharing_text\">\r\n            We do not sell your personal information. We only share data with third parties (like verification or payment providers) where necessary and with your consent.\r\n        </p>\r\n\r\n        ");
            builder.AddMarkupContent(14, "<h3 data-i18n=\"privacy_security\">4. Security</h3>\r\n        ");
            builder.AddMarkupContent(15, "<p data-i18n=\"privacy_security_text\">\r\n            We implement secure technologies and practices to protect your data. However, no method is 100% secure, and users are advised to take standard precautions when interacting online.\r\n        </p>\r\n\r\n        ");
            builder.AddMarkupContent(16, "<h3 data-i18n=\"privacy_rights\">5. Your Rights</h3>\r\n        ");
            builder.AddMarkupContent(17, "<ul><li data-i18n=\"privacy_rights_1\">You can access, update, or delete your information at any time.</li>\r\n            <li data-i18n=\"privacy_rights_2\">You may opt out of marketing communications.</li></ul>\r\n\r\n        ");
            builder.AddMarkupContent(18, "<h3 data-i18n=\"privacy_cookies\">6. Cookies</h3>\r\n        ");
            builder.AddMarkupContent(19, "<p data-i18n=\"privacy_cookies_text\">\r\n            We use cookies to enhance user experience, remember preferences, and gather analytics. You can manage your cookie preferences through your browser settings.\r\n        </p>\r\n\r\n        ");
            builder.AddMarkupContent(20, "<h3 data-i18n=\"privacy_updates\">7. Updates to This Policy</h3>\r\n        ");
            builder.AddMarkupContent(21, "<p data-i18n=\"privacy_updates_text\">\r\n            This Privacy Policy may be updated occasionally. Any changes will be posted on this page with a revised effective date.\r\n        </p>\r\n\r\n        ");
            // Effective-date paragraph, whose text is a literal prefix followed by the date added
            // below.
            builder.OpenElement(22, "p");
            builder.AddAttribute(23, "class", "effective-date");
            builder.AddAttribute(24, "data-i18n", "terms_date");
            builder.AddMarkupContent(25, "\r\n            Effective Date: ");
            // Reads the local clock on each render and formats it as the full month name, a
            // two-digit day and a four-digit year, so the shown date moves forward daily instead
            // of staying fixed. AddContent encodes this text, unlike the markup blocks.
            builder.AddContent(26, DateTime.Now.ToString("MMMM dd, yyyy"));
            // The three CloseElement calls must balance the three OpenElement calls above. This
            // one ends the date paragraph, and the two at the end close the privacy section and
            // then the outer container.
            builder.CloseElement();
            builder.AddMarkupContent(27, "\r\n\r\n        ");
            builder.AddMarkupContent(28, "<p data-i18n=\"terms_contact\">For questions or concerns, <a href=\"/Contact\">Contact Us</a></p>");
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Awaited before the flag is set, so the body is not shown until the interop call
                // finishes. If the call throws, the flag stays false and the spinner remains.
                await JS.InvokeVoidAsync("loadCss", "css/Policies.css");
                _isCssLoaded = true;
                // Needed because finishing OnAfterRenderAsync does not schedule a render by
                // itself; without it the spinner would stay until something else re-rendered the
                // component. The render this triggers is not the first, so the CSS is not
                // requested again.
                StateHasChanged();
            }
        }
    }
}
