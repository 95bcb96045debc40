/*
 * Translates error replies from an instrument, such as "ER05", into message keys of the form
 * IDS_MS_ER05. GetErrorCode returns IDS_MS_COM_ERR when the reply is null or empty, the matching
 * key for each of 29 known ER codes, and IDS_MS_CHANGE for any other text. The key constants are
 * plain strings equal to their own names.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Instrument error code constant.
    /// </summary>
    public static class InstrumentErrorCodeConstant
    {
        /// <summary>
        /// GetErrorCode yields each ERnn key only from the reply "ERnn", so a new key also needs a
        /// new case in its switch.
        /// </summary>
        public const string IDS_MS_ER00 = "IDS_MS_ER00";
        public const string IDS_MS_ER02 = "IDS_MS_ER02";
        public const string IDS_MS_ER03 = "IDS_MS_ER03";
        public const string IDS_MS_ER05 = "IDS_MS_ER05";
        public const string IDS_MS_ER07 = "IDS_MS_ER07";
        public const string IDS_MS_ER08 = "IDS_MS_ER08";
        public const string IDS_MS_ER10 = "IDS_MS_ER10";
        public const string IDS_MS_ER11 = "IDS_MS_ER11";
        public const string IDS_MS_ER12 = "IDS_MS_ER12";
        public const string IDS_MS_ER13 = "IDS_MS_ER13";
        public const string IDS_MS_ER15 = "IDS_MS_ER15";
        public const string IDS_MS_ER17 = "IDS_MS_ER17";
        public const string IDS_MS_ER18 = "IDS_MS_ER18";
        public const string IDS_MS_ER20 = "IDS_MS_ER20";
        public const string IDS_MS_ER24 = "IDS_MS_ER24";
        public const string IDS_MS_ER25 = "IDS_MS_ER25";
        public const string IDS_MS_ER27 = "IDS_MS_ER27";
        public const string IDS_MS_ER28 = "IDS_MS_ER28";
        public const string IDS_MS_ER29 = "IDS_MS_ER29";
        public const string IDS_MS_ER30 = "IDS_MS_ER30";
        public const string IDS_MS_ER31 = "IDS_MS_ER31";
        public const string IDS_MS_ER32 = "IDS_MS_ER32";
        public const string IDS_MS_ER33 = "IDS_MS_ER33";
        public const string IDS_MS_ER34 = "IDS_MS_ER34";
        public const string IDS_MS_ER35 = "IDS_MS_ER35";
        public const string IDS_MS_ER36 = "IDS_MS_ER36";
        public const string IDS_MS_ER37 = "IDS_MS_ER37";
        public const string IDS_MS_ER47 = "IDS_MS_ER47";
        public const string IDS_MS_ER69 = "IDS_MS_ER69";
        /// <summary>
        /// Returned by GetErrorCode when there is no reply text, which keeps a missing reply apart
        /// from an unrecognised one.
        /// </summary>
        public const string IDS_MS_COM_ERR = "IDS_MS_COM_ERR";
        public const string IDS_MS_REMOTE_ERR = "IDS_MS_REMOTE_ERR";
        
		/// <summary>
		/// Catch-all key that GetErrorCode gives for any non-empty reply outside the listed ER
		/// codes.
		/// </summary>
		public const string IDS_MS_CHANGE = "IDS_MS_CHANGE";
	
        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>Error code.</returns>
        public static string GetErrorCode(string code)
        {
            // Checked before the switch so that null or empty input becomes a communication error
            // instead of falling to the default IDS_MS_CHANGE; it also keeps null out of the
            // switch.
            if (string.IsNullOrEmpty(code))
            {
                return IDS_MS_COM_ERR;
            }

            // Every branch of the switch assigns this, the default included, so the empty start
            // value is never returned.
            string returnCode = string.Empty;
            // Matching is exact and case-sensitive on the whole string: "ER05" gives IDS_MS_ER05,
            // while "er05", "ER5" or "ER05 " with a trailing space all go to the default.
            switch (code)
            {
                // Each case maps the reply text to the key with the same digits, e.g. "ER00" to
                // IDS_MS_ER00.
                case "ER00":
                    returnCode = IDS_MS_ER00;
                    break;

                case "ER02":
                    returnCode = IDS_MS_ER02;
                    break;

                case "ER03":
                    returnCode = IDS_MS_ER03;
                    break;

                case "ER05":
                    returnCode = IDS_MS_ER05;
                    break;

                case "ER07":
                    returnCode = IDS_MS_ER07;
                    break;

                case "ER08":
                    returnCode = IDS_MS_ER08;
                    break;

                case "ER10":
                    returnCode = IDS_MS_ER10;
                    break;

                case "ER11":
                    returnCode = IDS_MS_ER11;
                    break;

                case "ER12":
                    returnCode = IDS_MS_ER12;
                    break;

                case "ER13":
                    returnCode = IDS_MS_ER13;
                    break;

                case "ER15":
                    returnCode = IDS_MS_ER15;
                    break;

                case "ER17":
                    returnCode = IDS_MS_ER17;
                    break;

                case "ER18":
                    returnCode = IDS_MS_ER18;
                    break;

                case "ER20":
                    returnCode = IDS_MS_ER20;
                    break;

                case "ER24":
                    returnCode = IDS_MS_ER24;
                    break;

                case "ER25":
                    returnCode = IDS_MS_ER25;
                    break;

                case "ER27":
                    returnCode = IDS_MS_ER27;
                    break;

                case "ER28":
                    returnCode = IDS_MS_ER28;
                    break;

                case "ER29":
                    returnCode = IDS_MS_ER29;
                    break;

                case "ER30":
                    returnCode = IDS_MS_ER30;
                    break;

                case "ER31":
                    returnCode = IDS_MS_ER31;
                    break;

                case "ER32":
                    returnCode = IDS_MS_ER32;
                    break;

                case "ER33":
                    returnCode = IDS_MS_ER33;
                    break;

                case "ER34":
                    returnCode = IDS_MS_ER34;
                    break;

                case "ER35":
                    returnCode = IDS_MS_ER35;
                    break;

                case "ER36":
                    returnCode = IDS_MS_ER36;
                    break;

                case "ER37":
                    returnCode = IDS_MS_ER37;
                    break;

                case "ER47":
                    returnCode = IDS_MS_ER47;
                    break;
                // Only ER47 and ER69 are accepted above ER37.
                case "ER69":
                    returnCode = IDS_MS_ER69;
                    break;

                // Any other non-empty text yields IDS_MS_CHANGE, including numbers absent above
                // such as "ER01" or "ER04", and an OK reply.
                default:
                    returnCode = IDS_MS_CHANGE;
                    break;
            }

            return returnCode;
        }
    }
}
