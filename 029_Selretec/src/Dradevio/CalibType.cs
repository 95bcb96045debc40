namespace Dradevio
{
    /// <summary>
    /// Values run 0 to 2 in order; the numbers are the stored codes.
    /// </summary>
    public enum CalibType : int
    {
        OnePoint = 0,
        RGB = 1,
        WRGB = 2,

        // Other names the SDK's callers use for the same values.
        Light = OnePoint,
        LUV = OnePoint,
        Sensor = RGB,
    }
}
