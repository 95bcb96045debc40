/*
 * Holds two UV cut keys, NONE and LINEAR, equal to their identifiers.
 */
namespace Selretec.Constants
{
    public static class UvCutConstant
    {
        public const string IDS_UVCUT_NONE = nameof(IDS_UVCUT_NONE);
        public const string IDS_UVCUT_LINEAR = nameof(IDS_UVCUT_LINEAR);
    }
}
