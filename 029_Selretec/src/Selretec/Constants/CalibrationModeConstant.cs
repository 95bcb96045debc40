/*
 * Names six calibration modes; InstrumentIntegerMappingConstant maps integer codes 1 to 6 onto
 * these keys in declaration order, ONE first and MULTI last.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Class to contain the calibration mode constants.
    /// </summary>
    public static class CalibrationModeConstant
    {
        public const string IDS_CAL_ONE = "IDS_CAL_ONE";

        public const string IDS_CAL_MATRIX = "IDS_CAL_MATRIX";

        public const string IDS_CAL_FLUORE = "IDS_CAL_FLUORE";

        public const string IDS_CAL_LEVEL = "IDS_CAL_LEVEL";

        public const string IDS_CAL_WAVE = "IDS_CAL_WAVE";

        public const string IDS_CAL_MULTI = "IDS_CAL_MULTI";
    }
}
