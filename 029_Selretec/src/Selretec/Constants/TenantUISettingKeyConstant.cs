namespace Selretec.Constants
{
    /// <summary>
    /// Tenant UI setting key constants.
    /// </summary>
    public class TenantUISettingKeyConstant
    {
        /// <summary>
        /// Contant to get logo.
        /// </summary>
        public const string LogoUrl = "LogoUrl";

        /// <summary>
        /// Constant to get css url.
        /// </summary>
        public const string LayoutCssUrl = "ThemeCSS";

        /// <summary>
        /// Constant to get welcome text
        /// </summary>
        public const string WelcomeText = "WelcomeText";

        /// <summary>
        /// Constant to get copyright text.
        /// </summary>
        public const string CopyRightText = "CopyRightText";
    }
}
