/*
 * Holds stop-bit string keys; two equal their own names, while IDS_STOP_1 is a literal that ends
 * in two spaces.
 */
namespace Selretec.Constants
{
    public static class StopBitConstant
    {
        public const string IDS_STOP_2 = nameof(IDS_STOP_2);
        public const string IDS_STOP_1D5 = nameof(IDS_STOP_1D5);
        public const string IDS_STOP_1 = "IDS_STOP_1  ";
    }
}
