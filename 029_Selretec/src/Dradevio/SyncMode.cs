namespace Dradevio
{
    /// <summary>
    /// Async is 0 and is the default.
    /// </summary>
    public enum SyncMode : int
    {
        /// <summary>
        /// Async
        /// </summary>
        Async = 0x00,

        /// <summary>
        /// Sync
        /// </summary>
        Sync = 0x01,

        // Other names the SDK's callers use for the same values.
        Non_Synchronous = Async,
        Fixed = Sync,
        INTERNAL = Sync,
        EXTERNAL = 0x02,
    }
}
