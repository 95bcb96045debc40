namespace Dradevio
{
    /// <summary>
    /// AVERAGE is 0 and is the default.
    /// </summary>
    public enum PeakValley : int
    {
        AVERAGE = 0,
        PEAK = 1,
        VALLEY = 2
    }
}
