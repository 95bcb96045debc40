namespace Dradevio
{
    /// <summary>
    /// The member names are upper case, OFF and ON, unlike the Off and On used in the other toggle
    /// enums.
    /// </summary>
    public enum CCFMode : int
    {
        /// <summary>
        /// Disable
        /// </summary>
        OFF = 0x00,

        /// <summary>
        /// Enable
        /// </summary>
        ON = 0x01,

        // Other names the SDK's callers use for the same values.
        Custom = ON,
        None = OFF,
    }
}
