namespace Dradevio
{
    /// <summary>
    /// Auto is 0 and is the default.
    /// </summary>
    public enum MeasTimeMode : int
    {
        Auto = 0x00,
        Manual = 0x01,

        // Other names the SDK's callers use for the same values.
        AutoMeasurementTime = Auto,
        ManualMeasurementTime = Manual,
    }
}
