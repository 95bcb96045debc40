namespace Selretec.Constants
{
    /// <summary>
    /// Provider constant for blob.
    /// </summary>
    public static class BlobProviderConstant
    {
        /// <summary>
        /// Blob provider for azure blob
        /// </summary>
        public const string Azure = "Azure";

        /// <summary>
        /// The constant value for local blob.
        /// </summary>
        public const string FolderPath = "FolderPath";
    }
}
