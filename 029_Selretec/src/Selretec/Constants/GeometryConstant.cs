/*
 * Lists five geometry keys as const strings that repeat their names; IDS_GEO_D0_TRA extends
 * IDS_GEO_D0, so only exact matching separates them.
 */
namespace Selretec.Constants
{
    public static class GeometryConstant
    {
        public const string IDS_GEO_D8 = "IDS_GEO_D8";
        public const string IDS_GEO_D0 = "IDS_GEO_D0";
        public const string IDS_GEO_45 = "IDS_GEO_45";
        public const string IDS_GEO_MULTI = "IDS_GEO_MULTI";
        public const string IDS_GEO_D0_TRA = "IDS_GEO_D0_TRA";
    }
}
