namespace Dradevio
{
    /// <summary>
    /// Idling is 0 and is the default.
    /// </summary>
    public enum MeasStatus : int
    {
        /// <summary>
        /// Idling
        /// </summary>
        Idling = 0x00,

        /// <summary>
        /// Measuring
        /// </summary>
        Measuring = 0x01,

        // Other names the SDK's callers use for the same values.
        READY = Idling,
        MEASURING = Measuring,
    }
}
