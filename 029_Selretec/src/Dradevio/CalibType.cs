/*
 * Names the calibration kind as an integer: LUV is 0, Sensor 1, WRGB 2.
 */
namespace Dradevio
{
    public enum CalibType : int
    {
        LUV = 0,
        Sensor = 1,
        WRGB = 2
    }
}
