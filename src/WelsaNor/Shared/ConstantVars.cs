namespace WelsaNor.Models
{
    public static class ConstantVars
    {
        /// <summary>
        /// Site-relative URL, not a file-system path like the folder paths below.
        /// </summary>
        public const string NoImageUrl = "/lib/Images/JalsaNiaLogo.png"; //path of webapp

        public const string FolderPathPro = "C:\\inetpub\\wwwroot\\seldanixWeb\\wwwroot\\lib"; //Production
        public const string FolderPathDev = "C:\\Users\\devuser\\Desktop\\ElbeTia\\WelsaNor\\wwwroot\\lib"; //Development local
        /// <summary>
        /// This is a const, so switching between Dev and Pro means editing this value and
        /// rebuilding. It currently equals FolderPathDev.
        /// </summary>
        public const string FolderPathActive = "C:\\Users\\devuser\\Desktop\\ElbeTia\\WelsaNor\\wwwroot\\lib"; //Will be set to Dev Or Pro

        public const string LoadFailedMarkup = "<div class=\"alert alert-danger mt-4\">The list could not be loaded. Please reload the page to try again.</div>"; //shown instead of the spinner when a page's list request fails
    }
}
