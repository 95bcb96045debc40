/*
 * Holds fifteen UV type keys as strings, each equal to its identifier through nameof, so renaming
 * a constant also changes its key.
 */
namespace Selretec.Constants
{
    public static class UvTypeConstant
    {
        /// <summary>
        /// The first eight keys have no FL in their names and end with ADJUST.
        /// </summary>
        public const string IDS_UV_FULL = nameof(IDS_UV_FULL);
        public const string IDS_UV_400 = nameof(IDS_UV_400);
        public const string IDS_UV_420 = nameof(IDS_UV_420);
        public const string IDS_UV_400N = nameof(IDS_UV_400N);
        public const string IDS_UV_400L = nameof(IDS_UV_400L);
        public const string IDS_UV_420N = nameof(IDS_UV_420N);
        public const string IDS_UV_420L = nameof(IDS_UV_420L);
        public const string IDS_UV_ADJUST = nameof(IDS_UV_ADJUST);
        /// <summary>
        /// The last seven repeat most of the first group with FL added: FLCT400 and FLCT420, the N
        /// and L forms of 400 and 420, then FLADJ in place of ADJUST; FULL has no FL form.
        /// </summary>
        public const string IDS_UV_FLCT400 = nameof(IDS_UV_FLCT400);
        public const string IDS_UV_FLCT420 = nameof(IDS_UV_FLCT420);
        public const string IDS_UV_FL400N = nameof(IDS_UV_FL400N);
        public const string IDS_UV_FL400L = nameof(IDS_UV_FL400L);
        public const string IDS_UV_FL420N = nameof(IDS_UV_FL420N);
        public const string IDS_UV_FL420L = nameof(IDS_UV_FL420L);
        public const string IDS_UV_FLADJ = nameof(IDS_UV_FLADJ);
    }
}
