/*
 * Static helpers for lowercase GUID strings, merging string dictionaries, and reading or
 * converting the current time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


namespace Selretec.Utilities
{
    public static class Helper
    {
        public static string GetGuid()
        {
            return string.Format("{0}", Guid.NewGuid().ToString().ToLower(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Merges newDict into existingDict in place, with newDict winning on duplicate keys, and
        /// returns existingDict itself; a null existingDict returns the newDict reference, and a
        /// null newDict with a non-null existingDict throws in the foreach.
        /// </summary>
        public static Dictionary<string, string> UpdateDictionary(Dictionary<string, string> existingDict, Dictionary<string, string> newDict)
        {
            if (existingDict == null)
            {
                return newDict;
            }

            foreach (KeyValuePair<string, string> entrKeyVal in newDict)
            {
                if (existingDict.ContainsKey(entrKeyVal.Key))
                {
                    existingDict[entrKeyVal.Key] = entrKeyVal.Value;
                }
                else
                {
                    existingDict.Add(entrKeyVal.Key, entrKeyVal.Value);
                }
            }
            return existingDict;
        }

        public static DateTime GetCurrentUtcDateTime()
        {
            return DateTime.UtcNow;
        }

        public static DateTime GetCurrentLocalDateTime()
        {
            return DateTime.Now.ToLocalTime();
        }

        public static DateTime ConvertUtcToLocalTime(DateTime dateTime)
        {
            // ToLocalTime treats a DateTime of Unspecified kind as UTC and returns one of Local
            // kind unchanged.
            return dateTime.ToLocalTime();
        }
    }
}
