/*
 * Three observer keys, none, 02 and 10, each equal to its identifier.
 */
namespace Selretec.Constants
{
    public static class ObserverConstant
    {
        public const string IDS_OBS_NONE = "IDS_OBS_NONE";
        public const string IDS_OBS_02 = "IDS_OBS_02";
        public const string IDS_OBS_10 = "IDS_OBS_10";
    }
}
