/*
 * Defines string keys for eight baud-rate choices from 600 to 38400, each value equal to its
 * constant name.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Class to contain the BaudRate constants.
    /// </summary>
    public static class BaudRateConstant
    {
        public const string IDS_BUAD_600 = "IDS_BUAD_600";

        public const string IDS_BUAD_1200 = "IDS_BUAD_1200";

        public const string IDS_BUAD_2400 = "IDS_BUAD_2400";

        public const string IDS_BUAD_4800 = "IDS_BUAD_4800";

        public const string IDS_BUAD_9600 = "IDS_BUAD_9600";

        public const string IDS_BUAD_19200 = "IDS_BUAD_19200";

        public const string IDS_BUAD_38400 = "IDS_BUAD_38400";

        /// <summary>
        /// Declared after 38400 rather than in numeric order; const fields are independent, so
        /// their position has no effect.
        /// </summary>
        public const string IDS_BUAD_14400 = "IDS_BUAD_14400";
    }
}
