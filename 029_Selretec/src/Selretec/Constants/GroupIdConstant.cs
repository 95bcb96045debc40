/*
 * Names ten group keys as const strings equal to their identifiers, in SCI/SCE, UV, OPA and DEGREE
 * groups. The DEGREE_25/45/75 values share only their angle numbers with the 25, 45 and 75 degree
 * fields in MeasurementDataReadConstant; the strings themselves differ.
 */
namespace Selretec.Constants
{
    public static class GroupIdConstant
    {
        public const string IDS_GROUPID_SCI = "IDS_GROUPID_SCI";
        public const string IDS_GROUPID_SCE = "IDS_GROUPID_SCE";
        public const string IDS_GROUPID_UV100 = "IDS_GROUPID_UV100";
        public const string IDS_GROUPID_UV0 = "IDS_GROUPID_UV0";
        public const string IDS_GROUPID_UVADJ = "IDS_GROUPID_UVADJ";
        public const string IDS_GROUPID_OPA_WHITE = "IDS_GROUPID_OPA_WHITE";
        public const string IDS_GROUPID_OPA_BLACK = "IDS_GROUPID_OPA_BLACK";
        public const string IDS_GROUPID_DEGREE_25 = "IDS_GROUPID_DEGREE_25";
        public const string IDS_GROUPID_DEGREE_45 = "IDS_GROUPID_DEGREE_45";
        public const string IDS_GROUPID_DEGREE_75 = "IDS_GROUPID_DEGREE_75";
    }
}
