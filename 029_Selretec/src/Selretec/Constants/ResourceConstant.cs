/*
 * Holds IDS_INSTRU_NONE as the single resource key string.
 */
namespace Selretec.Constants
{
    public static class ResourceConstant
    {
        public const string IDS_INSTRU_NONE = "IDS_INSTRU_NONE";
    }
}
