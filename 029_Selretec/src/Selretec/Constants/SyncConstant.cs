/*
 * Holds seven sync-mode string keys, each built with nameof, so each value is exactly its
 * identifier and renaming a constant changes the string it carries.
 */
namespace Selretec.Constants
{
    public static class SyncConstant
    {
        public const string IDS_SYNC_AUTO = nameof(IDS_SYNC_AUTO);
        public const string IDS_SYNC_EXT = nameof(IDS_SYNC_EXT);
        public const string IDS_SYNC_INT = nameof(IDS_SYNC_INT);
        public const string IDS_SYNC_MANU = nameof(IDS_SYNC_MANU);
        public const string IDS_SYNC_NTSC = nameof(IDS_SYNC_NTSC);
        public const string IDS_SYNC_PAL = nameof(IDS_SYNC_PAL);
        public const string IDS_SYNC_UNIV = nameof(IDS_SYNC_UNIV);
    }
}
