namespace Dradevio
{
    /// <summary>
    /// Non_Synchronous is 0 and is the default.
    /// </summary>
    public enum SyncMode : int
    {
        /// <summary>
        /// Async
        /// </summary>
        Non_Synchronous = 0x00,

        /// <summary>
        /// Sync
        /// </summary>
        INTERNAL = 0x01,

        /// <summary>
        /// External sync
        /// </summary>
        EXTERNAL = 0x02
    }
}
