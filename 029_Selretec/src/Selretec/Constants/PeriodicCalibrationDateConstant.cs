/*
 * Keys for the year, month and day parts of the periodic calibration date, each equal to its name.
 */
namespace Selretec.Constants
{
    public static class PeriodicCalibrationDateConstant
    {
        public const string PeriodicCalibrationYear = "PeriodicCalibrationYear";
        public const string PeriodicCalibrationMonth = "PeriodicCalibrationMonth";
        public const string PeriodicCalibrationDay = "PeriodicCalibrationDay";
    }
}
