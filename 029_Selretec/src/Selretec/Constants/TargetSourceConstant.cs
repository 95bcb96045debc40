/*
 * Holds fourteen list-view source keys as strings, each equal to its own identifier through
 * nameof.
 */
namespace Selretec.Constants
{
    public static class TargetSourceConstant
    {
        /// <summary>
        /// Sources come in REF and XYZ pairs for DEMO, MEAS, INPUT, AVG, CONV and UPLOAD; COPY has
        /// only a REF key, and NONE stands alone.
        /// </summary>
        public const string IDS_LISTVIEW_DEMO_REF = nameof(IDS_LISTVIEW_DEMO_REF);
        public const string IDS_LISTVIEW_DEMO_XYZ = nameof(IDS_LISTVIEW_DEMO_XYZ);
        public const string IDS_LISTVIEW_MEAS_REF = nameof(IDS_LISTVIEW_MEAS_REF);
        public const string IDS_LISTVIEW_MEAS_XYZ = nameof(IDS_LISTVIEW_MEAS_XYZ);
        public const string IDS_LISTVIEW_INPUT_REF = nameof(IDS_LISTVIEW_INPUT_REF);
        public const string IDS_LISTVIEW_INPUT_XYZ = nameof(IDS_LISTVIEW_INPUT_XYZ);
        public const string IDS_LISTVIEW_AVG_REF = nameof(IDS_LISTVIEW_AVG_REF);
        public const string IDS_LISTVIEW_AVG_XYZ = nameof(IDS_LISTVIEW_AVG_XYZ);
        /// <summary>
        /// COPY has no XYZ partner, so code that builds a key by adding REF or XYZ to a source name
        /// finds no XYZ key for it.
        /// </summary>
        public const string IDS_LISTVIEW_COPY_REF = nameof(IDS_LISTVIEW_COPY_REF);
        public const string IDS_LISTVIEW_CONV_REF = nameof(IDS_LISTVIEW_CONV_REF);
        public const string IDS_LISTVIEW_CONV_XYZ = nameof(IDS_LISTVIEW_CONV_XYZ);
        public const string IDS_LISTVIEW_UPLOAD_REF = nameof(IDS_LISTVIEW_UPLOAD_REF);
        public const string IDS_LISTVIEW_UPLOAD_XYZ = nameof(IDS_LISTVIEW_UPLOAD_XYZ);
        public const string IDS_LISTVIEW_NONE = nameof(IDS_LISTVIEW_NONE);
    }
}
