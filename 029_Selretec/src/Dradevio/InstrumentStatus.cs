namespace Dradevio
{
    /// <summary>
    /// Idling is 0 and is the default; the other values are the device's status codes.
    /// </summary>
    public enum InstrumentStatus : int
    {
        /// <summary>
        /// Idling
        /// </summary>
        Idling = 0x00,

        /// <summary>
        /// Reading
        /// </summary>
        Reading = 0x01,

        /// <summary>
        /// Writing
        /// </summary>
        Writing = 0x02,

        /// <summary>
        /// Deleting
        /// </summary>
        Deleting = 0x03
    }
}
