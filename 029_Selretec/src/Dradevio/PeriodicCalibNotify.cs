namespace Dradevio
{
    /// <summary>
    /// Here ENABLE is 0 and DISABLE is 1, the reverse of the other on/off enums, so do not cast between
    /// them by number.
    /// </summary>
    public enum PeriodicCalibNotify : int
    {
        ENABLE = 0,

        DISABLE = 1
    }
}
