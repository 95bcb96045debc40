/*
 * Two opacity keys, black and white, as string constants.
 */
namespace Selretec.Constants
{
    public static class OpacityConstant
    {
        public const string IDS_OPA_BLACK = "IDS_OPA_BLACK";
        public const string IDS_OPA_WHITE = "IDS_OPA_WHITE";
    }
}
