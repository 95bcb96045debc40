/*
 * Holds the single MeasuredData key as a compile-time string constant.
 */
namespace Selretec.Constants
{
    public static class MeasurementDataConstant
    {
        public const string MeasuredData = "MeasuredData";
    }
}
