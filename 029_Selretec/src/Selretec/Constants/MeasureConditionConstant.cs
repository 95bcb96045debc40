/*
 * Lists the measurement-condition keys as const strings equal to their identifiers: M0 to M2, C,
 * D65, ID50, ID65, F2, F6 to F12, and a user entry.
 */
namespace Selretec.Constants
{
    public static class MeasureConditionConstant
    {
        public const string IDS_MEAS_M0 = "IDS_MEAS_M0";
        public const string IDS_MEAS_M1 = "IDS_MEAS_M1";
        public const string IDS_MEAS_M2 = "IDS_MEAS_M2";
        public const string IDS_MEAS_C = "IDS_MEAS_C";
        public const string IDS_MEAS_D65 = "IDS_MEAS_D65";
        public const string IDS_MEAS_ID50 = "IDS_MEAS_ID50";
        public const string IDS_MEAS_ID65 = "IDS_MEAS_ID65";
        public const string IDS_MEAS_F2 = "IDS_MEAS_F2";
        public const string IDS_MEAS_F6 = "IDS_MEAS_F6";
        public const string IDS_MEAS_F7 = "IDS_MEAS_F7";
        public const string IDS_MEAS_F8 = "IDS_MEAS_F8";
        /// <summary>
        /// IDS_MEAS_F9 has no IDS_ILL_F9 counterpart in IlluminantConstant, so mapping condition
        /// keys to illuminant keys by suffix finds no match for it.
        /// </summary>
        public const string IDS_MEAS_F9 = "IDS_MEAS_F9";
        public const string IDS_MEAS_F10 = "IDS_MEAS_F10";
        public const string IDS_MEAS_F11 = "IDS_MEAS_F11";
        public const string IDS_MEAS_F12 = "IDS_MEAS_F12";
        public const string IDS_MEAS_USER = "IDS_MEAS_USER";
    }
}
