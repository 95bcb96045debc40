namespace Selretec.Constants
{
    /// <summary>
    /// The page name constant class.
    /// </summary>
    public class PageNameConstant
    {
        /// <summary>
        /// The dash board.
        /// </summary>
        public const string DashBoard = "DASHBOARD";
    }
}
