/*
 * Two list-window column states: default columns or columns changed.
 */
namespace Selretec.Constants
{
    public static class ListWindowStatusConstant
    {
        public const string IDS_DEFAULT_COLUMN = "IDS_DEFAULT_COLUMN";
        public const string IDS_COLUMN_CHANGED = "IDS_COLUMN_CHANGED";
    }
}
