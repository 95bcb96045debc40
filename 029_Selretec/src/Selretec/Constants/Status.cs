namespace Selretec.Constants
{
    /// <summary>
    /// This class contains constants related to standard status string.
    /// </summary>
    public class Status
    {
        ///<summary>
        /// Constant for Success
        /// </summary>
        public const string Success = "SUCCESS";

        ///<summary>
        /// Constant for Failed
        /// </summary>
        public const string Failed = "FAILED";
    }
}
