namespace Dradevio
{
    /// <summary>
    /// AutoMeasurementTime is 0 and is the default.
    /// </summary>
    public enum MeasTimeMode : int
    {
        AutoMeasurementTime = 0x00,
        ManualMeasurementTime = 0x01
    }
}
