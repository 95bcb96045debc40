/*
 * Holds one business response key whose value is its own identifier.
 */
namespace Selretec.Constants
{
    public static class UIBusinessResponseConstant
    {
        public const string IDS_BUSINESS_RESPONSE = nameof(IDS_BUSINESS_RESPONSE);
    }
}
