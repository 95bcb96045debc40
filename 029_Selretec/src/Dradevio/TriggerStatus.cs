namespace Dradevio
{
    /// <summary>
    /// Off is 0 and is the default.
    /// </summary>
    public enum TriggerStatus : int
    {
        /// <summary>
        /// Off
        /// </summary>
        Off = 0x00,

        /// <summary>
        /// On
        /// </summary>
        On = 0x01
    }
}
