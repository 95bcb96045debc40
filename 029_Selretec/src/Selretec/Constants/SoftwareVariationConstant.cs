/*
 * Seven software-variation keys, NONE, ALL and numbered variations 1 to 5, each a const string
 * equal to its identifier.
 */
namespace Selretec.Constants
{
    public static class SoftwareVariationConstant
    {
        public const string IDS_SOFT_VARI_NONE = "IDS_SOFT_VARI_NONE";
        public const string IDS_SOFT_VARI_ALL = "IDS_SOFT_VARI_ALL";
        public const string IDS_SOFT_VARI_1 = "IDS_SOFT_VARI_1";
        public const string IDS_SOFT_VARI_2 = "IDS_SOFT_VARI_2";
        public const string IDS_SOFT_VARI_3 = "IDS_SOFT_VARI_3";
        public const string IDS_SOFT_VARI_4 = "IDS_SOFT_VARI_4";
        public const string IDS_SOFT_VARI_5 = "IDS_SOFT_VARI_5";
    }
}
