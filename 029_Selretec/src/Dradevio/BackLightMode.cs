namespace Dradevio
{
    public enum BackLightMode : int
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
