namespace Dradevio
{
    /// <summary>
    /// OFF is 0 and is the default.
    /// </summary>
    public enum PeakValley : int
    {
        OFF = 0,
        Peak = 1,
        Valley = 2,

        // Other names the SDK's callers use for the same values.
        AVERAGE = OFF,
        PEAK = Peak,
        VALLEY = Valley,
    }
}
