using System;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.Constants
{
    /// <summary>
    /// Instrument success code constant.
    /// </summary>
    public static class InstrumentSuccessCodeConstant
    {
        public const string IDS_MS_OK00 = "IDS_MS_OK00";

        public const string IDS_MS_OK01 = "IDS_MS_OK01";

        public const string IDS_MS_OK02 = "IDS_MS_OK02";

        public const string IDS_MS_OK03 = "IDS_MS_OK03";

        public const string IDS_MS_OK04 = "IDS_MS_OK04";

        /// <summary>
        /// Gets all codes.
        /// </summary>
        /// <returns>Get all success codes.</returns>
        public static List<string> GetAllCode()
        {
            // A new list is built on every call, so callers cannot change the shared set, but
            // IsSuccessCode allocates a list each time.
            return new List<string> { IDS_MS_OK00, IDS_MS_OK01, IDS_MS_OK02, IDS_MS_OK03, IDS_MS_OK04 };
        }

        /// <summary>
        /// Determines whether [is success code] [the specified code].
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>Returns whether the code is of valid success code or not</returns>
        public static bool IsSuccessCode(string code)
        {
            var codes = GetAllCode();
            // A null code gives false, because none of the stored codes is null.
            return codes.Contains(code);
        }

        /// <summary>
        /// Gets the success code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>Success code.</returns>
        public static string GetSuccessCode(string code)
        {
            // Unlike GetErrorCode, a null or empty code gives an empty string, not a failure key.
            if (string.IsNullOrEmpty(code))
            {
                return string.Empty;
            }

            string returnCode = string.Empty;
            switch (code)
            {
                // A bare "OK" reply is treated the same as "OK00".
                case "OK":
                case "OK00":
                    returnCode = IDS_MS_OK00;
                    break;

                case "OK01":
                    returnCode = IDS_MS_OK01;
                    break;

                case "OK02":
                    returnCode = IDS_MS_OK02;
                    break;

                case "OK03":
                    returnCode = IDS_MS_OK03;
                    break;

                case "OK04":
                    returnCode = IDS_MS_OK04;
                    break;

                // Any other non-empty reply, including an error reply such as "ER00", is reported
                // as IDS_MS_OK00, so this method must be called only after the reply is known to
                // be a success.
                default:
                    returnCode = IDS_MS_OK00;
                    break;
            }

            return returnCode;
        }
    }
}
