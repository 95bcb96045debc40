/*
 * Lists seven data-type keys as const strings equal to their names. IDS_DATA_SPECTRAL is a prefix
 * of the three SPECTRAL_ variants, and IDS_DATA_XYZ is a prefix of IDS_DATA_XYZ_RAD.
 */
namespace Selretec.Constants
{
    public static class MeasureDataTypeConstant
    {
        public const string IDS_DATA_SPECTRAL_OBJECT = "IDS_DATA_SPECTRAL_OBJECT";
        public const string IDS_DATA_XYZ = "IDS_DATA_XYZ";
        public const string IDS_DATA_OTHER = "IDS_DATA_OTHER";
        public const string IDS_DATA_SPECTRAL_LIGHT = "IDS_DATA_SPECTRAL_LIGHT";
        public const string IDS_DATA_SPECTRAL_RAD = "IDS_DATA_SPECTRAL_RAD";
        public const string IDS_DATA_XYZ_RAD = "IDS_DATA_XYZ_RAD";
        public const string IDS_DATA_SPECTRAL = "IDS_DATA_SPECTRAL";
    }
}
