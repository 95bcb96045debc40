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
        Off = 0x00,

        /// <summary>
        /// Enable
        /// </summary>
        On = 0x01,

        // Other names the SDK's callers use for the same values.
        ON = On,
        OFF = Off,
    }
}
