namespace Dradevio
{
    /// <summary>
    /// None is 0 (disabled) and Custom is 1 (enabled), unlike the OFF and ON used in the other toggle
    /// enums.
    /// </summary>
    public enum CCFMode : int
    {
        /// <summary>
        /// Disable
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Enable
        /// </summary>
        Custom = 0x01
    }
}
