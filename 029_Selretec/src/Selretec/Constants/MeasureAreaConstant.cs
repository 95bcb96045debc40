/*
 * Lists eleven measurement-area keys as const strings equal to their names. The _N suffix
 * separates R3_N and R8_N from R3 and R8, and IDS_AREA_R25 is a prefix of IDS_AREA_R254, so only
 * exact equality keeps these apart.
 */
namespace Selretec.Constants
{
    public static class MeasureAreaConstant
    {
        public const string IDS_AREA_R3 = "IDS_AREA_R3";
        public const string IDS_AREA_R3_N = "IDS_AREA_R3_N";
        public const string IDS_AREA_3M5 = "IDS_AREA_3M5";
        public const string IDS_AREA_R4 = "IDS_AREA_R4";
        public const string IDS_AREA_R8 = "IDS_AREA_R8";
        public const string IDS_AREA_R8_N = "IDS_AREA_R8_N";
        public const string IDS_AREA_R12 = "IDS_AREA_R12";
        public const string IDS_AREA_R25 = "IDS_AREA_R25";
        public const string IDS_AREA_R254 = "IDS_AREA_R254";
        public const string IDS_AREA_R30 = "IDS_AREA_R30";
        public const string IDS_AREA_R50 = "IDS_AREA_R50";
    }
}
