/*
 * Maps instrument code strings to model names under the single category IDS_INSTRUMENTCODE. The
 * static constructor fills it once, and GetValue returns null when the category or code is
 * unknown.
 */
using System.Collections.Generic;

namespace Selretec.Constants
{
    public static class InstrumentStringMappingConstant
    {
        private static readonly Dictionary<string, Dictionary<string, string>> CapabilityStringValue = new Dictionary<string, Dictionary<string, string>>();

        static InstrumentStringMappingConstant()
        {
            SetInstrumentCode();
        }

        /// <summary>
        /// Exact, case-sensitive key match. For example, GetValue("IDS_INSTRUMENTCODE", "13")
        /// returns "CM2500". A null key or code makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static string GetValue(string key, string code)
        {
            if (!CapabilityStringValue.ContainsKey(key))
            {
                return null;
            }
            var code1 = CapabilityStringValue[key];

            if (!code1.ContainsKey(code))
            {
                return null;
            }
            return code1[code];
        }

        private static void SetInstrumentCode()
        {
            var code1 = new Dictionary<string, string>();
            // The empty string is a valid code and yields "CONNECT".
            code1.Add(string.Empty, "CONNECT");
            // Several codes share one name: "02", "12" and "22" all give "CM3600", and "1" and
            // "37" both give "CM3700". So a name can't be mapped back to one code. "1" is not
            // zero-padded, so "01" finds nothing.
            code1.Add("00", "CM3500");
            code1.Add("1", "CM3700");
            code1.Add("02", "CM3600");
            code1.Add("03", "CM2600");
            code1.Add("12", "CM3600");
            code1.Add("13", "CM2500");
            code1.Add("22", "CM3600");
            code1.Add("32", "CM3630");
            code1.Add("36", "CM3600A");
            code1.Add("37", "CM3700");
            code1.Add("40", "CM512m3");
            code1.Add("53", "CM512m3A");
            code1.Add("0110", "CM600d");
            code1.Add("0100", "CM700d");
            code1.Add("361", "CM3610A");

            code1.Add("CR400", "CR400");
            code1.Add("CR410", "CR410");
            code1.Add("DP400", "DP400");
            code1.Add("CM-5", "CM5");
            code1.Add("CR-5", "CR5");
            code1.Add("CS-100P", "CS100P");
            code1.Add("CS-150", "CS-150");
            code1.Add("CS-160", "CS-160");
            code1.Add("LS-150", "LS-150");
            code1.Add("LS-160", "LS-160");

            CapabilityStringValue.Add("IDS_INSTRUMENTCODE", code1);
        }

    }
}
