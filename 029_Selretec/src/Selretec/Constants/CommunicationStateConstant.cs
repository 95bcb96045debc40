namespace Selretec.Constants
{
    /// <summary>
    /// CommunicationState
    /// </summary>
    public static class CommunicationStateConstant
    {
        /// <summary>
        /// Initial state not connected
        /// </summary>
        public const string IDS_INS_STATE_NOTCONNECTED = "IDS_INS_STATE_NOTCONNECTED";
        /// <summary>
        /// Is communicating with CM-25D
        /// </summary>
        public const string IDS_COMM_STATE_COMMUNICATING = "IDS_COMM_STATE_COMMUNICATING";
        /// <summary>
        /// The CM-25D communication completion INS_STATUS.
        /// </summary>
        public const string IDS_INS_STATE_OK = "IDS_INS_STATE_OK";
        /// <summary>
        /// An error has occurred in the CM-25D communication
        /// </summary>
        public const string IDS_INS_STATE_ERROR = "IDS_INS_STATE_ERROR";
        /// <summary>
        /// COM port not found
        /// </summary>
        public const string IDS_INS_NORESPONSE = "IDS_INS_NORESPONSE";
    }
}
