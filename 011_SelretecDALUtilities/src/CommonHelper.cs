/*
 * Stateless helpers that make GUID row keys, reject sentinel dates and read or convert UTC time.
 */
using System;

namespace Selretec.DAL.Utilities
{
    public static class CommonHelper
    {
        /// <summary>
        /// Returns a 36-character hyphenated lowercase GUID, so each call yields a fresh key.
        /// </summary>
        public static string GetRowKey()
        {
            return string.Format("{0}", Guid.NewGuid().ToString().ToLower());
        }

        /// <summary>
        /// Null, MinValue and MaxValue all count as unset, so only a real date passes.
        /// </summary>
        public static bool IsValid(this DateTime? date)
        {
            if (!date.HasValue || date.Value == DateTime.MinValue || date.Value == DateTime.MaxValue)
            {
                return false;
            }
            return true;
        }

        public static bool IsValid(this DateTime date)
        {
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return false;
            }
            return true;
        }

        public static DateTime GetCurrentUtcDateTime()
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// A value whose Kind is Unspecified is treated as UTC, and a Local value comes back
        /// unchanged.
        /// </summary>
        public static DateTime ConvertUtcToLocalTime(DateTime dateTime)
        {
            return dateTime.ToLocalTime();
        }
    }
}
