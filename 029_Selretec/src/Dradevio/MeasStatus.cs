namespace Dradevio
{
    /// <summary>
    /// READY is 0 and is the default.
    /// </summary>
    public enum MeasStatus : int
    {
        /// <summary>
        /// Idling
        /// </summary>
        READY = 0x00,

        /// <summary>
        /// Measuring
        /// </summary>
        Measuring = 0x01
    }
}
