namespace Selretec.Constants
{
    /// <summary>
    /// This contains view instrument status constants.
    /// </summary>
    public class ViewInstrumentStatusConstant
    {
        /// <summary>
        /// Constant value for the IDS_VIEW_INS_STATUS_NOTCONNECTED.
        /// </summary>
        public const string IDS_VIEW_INS_STATUS_NOTCONNECTED = "IDS_VIEW_INS_STATUS_NOTCONNECTED";

        /// <summary>
        /// Constant value for the IDS_VIEW_INS_STATUS_ZEROCALIB_REQ.
        /// </summary>
        public const string IDS_VIEW_INS_STATUS_ZEROCALIB_REQ = "IDS_VIEW_INS_STATUS_ZEROCALIB_REQ";

        /// <summary>
        /// Constant value for the IDS_VIEW_INS_STATUS_WHITECALIB_REQ.
        /// </summary>
        public const string IDS_VIEW_INS_STATUS_WHITECALIB_REQ = "IDS_VIEW_INS_STATUS_WHITECALIB_REQ";

        /// <summary>
        /// Constant value for the IDS_VIEW_INS_STATUS_USERCALIB_REQ.
        /// </summary>
        public const string IDS_VIEW_INS_STATUS_USERCALIB_REQ = "IDS_VIEW_INS_STATUS_USERCALIB_REQ";
        
        /// <summary>
        /// Constant value for the IDS_VIEW_INS_STATUS_UVCALIB_REQ
        /// </summary>
        public const string IDS_VIEW_INS_STATUS_UVCALIB_REQ = "IDS_VIEW_INS_STATUS_UVCALIB_REQ";

        /// <summary>
        /// Constant value for the IDS_VIEW_INS_STATUS_MEAS_AVAIL.
        /// </summary>
        public const string IDS_VIEW_INS_STATUS_MEAS_AVAIL = "IDS_VIEW_INS_STATUS_MEAS_AVAIL";
    }
}
