/*
 * Holds the PeriodicCalibrationState key as one string constant.
 */
namespace Selretec.Constants
{
    public static class PeriodicCalibrationAttributeReadConstant
    {
        public const string PeriodicCalibrationState = "PeriodicCalibrationState";
    }
}
