namespace Selretec.Constants
{
    /// <summary>
    /// COM port type display string constants
    /// </summary>
    public static class ComTypeConstant
    {
        /// <summary>
        /// RS232C
        /// </summary>
        public const string IDS_COM_RS232C = "IDS_COM_RS232C";
        /// <summary>
        /// USB
        /// </summary>
        public const string IDS_COM_USB = "IDS_COM_USB";
    }
}
