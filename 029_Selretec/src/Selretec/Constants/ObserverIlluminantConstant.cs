/*
 * Four keys for the observer and the primary, secondary and TERITORY slots, spelled exactly as
 * their identifiers.
 */
namespace Selretec.Constants
{
    public static class ObserverIlluminantConstant
    {
        public const string IDS_OBSILL_OBSERVER = "IDS_OBSILL_OBSERVER";
        public const string IDS_OBSILL_PRIMARY = "IDS_OBSILL_PRIMARY";
        public const string IDS_OBSILL_SECONDARY = "IDS_OBSILL_SECONDARY";
        public const string IDS_OBSILL_TERITORY = "IDS_OBSILL_TERITORY";
    }
}
