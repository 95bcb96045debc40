namespace Selretec.Constants
{
    /// <summary>
    /// Connection string constant
    /// </summary>
    public static class ConnectionTypeConstant
    {
        /// <summary>
        /// Connect to Table
        /// </summary>
        public const string Table = "Table";

        /// <summary>
        /// Connect to Queue
        /// </summary>
        public const string Queue = "Queue";

        /// <summary>
        /// Connect to Blob
        /// </summary>
        public const string Blob = "Blob";
    }
}
