namespace Selretec.Constants
{
    /// <summary>
    /// Calibration type display string constant
    /// </summary>
    public static class CalibrationTypeConstant
    {
        /// <summary>
        /// Zero adjustment
        /// </summary>
        public const string IDS_CALTYPE_ZERO = "IDS_CALTYPE_ZERO";
        /// <summary>
        /// White calibration
        /// </summary>
        public const string IDS_CALTYPE_WHITE = "IDS_CALTYPE_WHITE";
        /// <summary>
        /// User calibration
        /// </summary>
        public const string IDS_CALTYPE_USER = "IDS_CALTYPE_USER";
        /// <summary>
        /// UV calibration
        /// </summary>
        public const string IDS_CALTYPE_UV = "IDS_CALTYPE_UV";
        /// <summary>
        /// Uncalibrated
        /// </summary>
        public const string IDS_CALTYPE_NONE = "IDS_CALTYPE_NONE";
    }
}
