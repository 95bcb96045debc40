/*
 * Five measurement-mode keys as const strings; only the three-letter codes REF, PER, RAD, PET and
 * FLD vary.
 */
namespace Selretec.Constants
{
    public static class MeasureModeConstant
    {
        public const string IDS_MODE_REF = "IDS_MODE_REF";
        public const string IDS_MODE_PER = "IDS_MODE_PER";
        public const string IDS_MODE_RAD = "IDS_MODE_RAD";
        public const string IDS_MODE_PET = "IDS_MODE_PET";
        public const string IDS_MODE_FLD = "IDS_MODE_FLD";
    }
}
