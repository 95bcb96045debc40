namespace Selretec.Constants
{
    /// <summary>
    /// DecimalPlacesConstant this class define decimal places constant
    /// </summary>
    public static class DecimalPlacesConstant
    {
        /// <summary>
        /// IDS_DECIMAL_PLACES_MEASUREMENT_DATA (2) - Decimal factor for measurement data
        /// </summary>
        public const string IDS_DECIMAL_PLACES_MEASUREMENT_DATA = "IDS_DECIMAL_PLACES_MEASUREMENT_DATA";

        /// <summary>
        /// IDS_DECIMAL_PLACES_STANDARD_DEVIATION (4) -Decimal factor for standard deviation
        /// </summary>
        public const string IDS_DECIMAL_PLACES_STANDARD_DEVIATION = "IDS_DECIMAL_PLACES_STANDARD_DEVIATION";

        /// <summary>
        /// IDS_DECIMAL_PLACES_MD_VALUE -Two decimal places
        /// </summary>
        public const string IDS_DECIMAL_PLACES_MD_VALUE = "2";

        /// <summary>
        /// IDS_DECIMAL_PLACES_SD_VALUE -Four decimal places
        /// </summary>
        public const string IDS_DECIMAL_PLACES_SD_VALUE = "4";
    }
}
