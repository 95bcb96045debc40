namespace Dradevio
{
    /// <summary>
    /// The numeric values are the ones written to and read from the instrument, so they must not be
    /// renumbered.
    /// </summary>
    public enum AutoPowerOff : int
    {
        /// <summary>
        /// Disable
        /// </summary>
        OFF = 0x00,

        /// <summary>
        /// Enable
        /// </summary>
        ON = 0x01
    }
}
