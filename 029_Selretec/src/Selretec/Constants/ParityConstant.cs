/*
 * Three parity keys for none, odd and even, each equal to its identifier.
 */
namespace Selretec.Constants
{
    public static class ParityConstant
    {
        public const string IDS_PARITY_NONE = "IDS_PARITY_NONE";
        public const string IDS_PARITY_ODD = "IDS_PARITY_ODD";
        public const string IDS_PARITY_EVEN = "IDS_PARITY_EVEN";
    }
}
