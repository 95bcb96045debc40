namespace Selretec.Constants
{
    /// <summary>
    /// ColorPropertyConstant
    /// </summary>
    public static class ColorPropertyConstant
    {
        /// <summary>
        /// Inspection item
        /// </summary>
        public const string IDS_COL_SOFTWARE_VARIATION = "IDS_COL_SOFTWARE_VARIATION";
        /// <summary>
        /// Inspection Item
        /// </summary>
        public const string IDS_COL_BUSINESSUNIT = "IDS_COL_BUSINESSUNIT";
        /// <summary>
        /// Observation light source
        /// </summary>
        public const string IDS_COL_OBSILLUM = "IDS_COL_OBSILLUM";
        /// <summary>
        /// Calculated color properties of inspection items
        /// </summary>
        public const string IDS_COL_CALCCOLORLISTITEM = "IDS_COL_CALCCOLORLISTITEM";
        /// <summary>
        /// Spectral distribution data color of inspection items
        /// </summary>
        public const string IDS_COL_SPECTRALLISTITEM = "IDS_COL_SPECTRALLISTITEM";
        /// <summary>
        /// Other color inspection items
        /// </summary>
        public const string IDS_COL_OTHERLISTITEM = "IDS_COL_OTHERLISTITEM";
        /// <summary>
        /// Measurement data type
        /// </summary>
        public const string IDS_COL_MEASUREDATATYPE = "IDS_COL_MEASUREDATATYPE";
        /// <summary>
        /// Observer
        /// </summary>
        public const string IDS_COL_OBSERVER = "IDS_COL_OBSERVER";
        /// <summary>
        /// Illuminant
        /// </summary>
        public const string IDS_COL_ILLUMINANT = "IDS_COL_ILLUMINANT";
    }
}
