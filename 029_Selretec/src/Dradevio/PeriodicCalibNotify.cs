namespace Dradevio
{
    /// <summary>
    /// Here On is 0 and Off is 1, the reverse of the other on/off enums, so do not cast between
    /// them by number.
    /// </summary>
    public enum PeriodicCalibNotify : int
    {
        On = 0,

        Off = 1,

        // Other names the SDK's callers use for the same values.
        ENABLE = On,
        DISABLE = Off,
    }
}
