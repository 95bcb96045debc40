namespace Dradevio
{
    public enum BackLightMode : int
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
