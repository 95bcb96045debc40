/*
 * Holds a single string key for the white calibration plate ID.
 */
namespace Selretec.Constants
{
    public static class CalibrationPlateIdentificationReadConstant
    {
        public const string WhiteCalibrationPlateID = "WhiteCalibrationPlateID";
    }
}
