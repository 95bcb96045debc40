/*
 * Four speed keys, auto, fast, normal and slow, each a const string equal to its name.
 */
namespace Selretec.Constants
{
    public static class SpeedConstant
    {
        public const string IDS_SPEED_AUTO = "IDS_SPEED_AUTO";
        public const string IDS_SPEED_FAST = "IDS_SPEED_FAST";
        public const string IDS_SPEED_NORMAL = "IDS_SPEED_NORMAL";
        public const string IDS_SPEED_SLOW = "IDS_SPEED_SLOW";
    }
}
