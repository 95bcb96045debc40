/*
 * Lists instrument model codes as strings and folds related models into shared category codes:
 * GetInstrumentCategoryCode maps CR5 to CM5, the CS and LS models to CS100P, and CM600d to CM700d,
 * returning any other code unchanged.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Class to contain the instrument code constants.
    /// </summary>
    public class InstrumentCodeConstant
    {
        public const string CONNECT = "CONNECT";

        public const string CM512m3A = "CM512m3A";

        public const string CM2600 = "CM2600";

        public const string CM2500 = "CM2500";

        public const string CM3500 = "CM3500";

        public const string CM3700 = "CM3700";

        public const string CM3700A = "CM3700A";

        public const string CM3600 = "CM3600";

        public const string CM3600A = "CM3600A";

        public const string CM3610A = "CM3610A";

        public const string CM3630 = "CM3630";

        public const string CR400 = "CR400";

        public const string CR410 = "CR410";

        public const string DP400 = "DP400";

        public const string CM700d = "CM700d";

        public const string CM600d = "CM600d";

        public const string CM5 = "CM5";

        public const string CM512m3 = "CM512m3";

        public const string CR5 = "CR5";

        public const string CS100P = "CS100P";

        /// <summary>
        /// The value carries a hyphen that the constant name lacks, so comparisons must use
        /// "CS-150", not "CS150"; the same holds for the three constants below.
        /// </summary>
        public const string CS150 = "CS-150";

        public const string CS160 = "CS-160";

        public const string LS150 = "LS-150";

        public const string LS160 = "LS-160";

        /// <summary>
        /// Matches by exact, case-sensitive string equality; a null code falls to the default
        /// branch and is returned as null.
        /// </summary>
        public static string GetInstrumentCategoryCode(string instrumentCode)
        {
            switch (instrumentCode)
            {
                case CM5:
                case CR5:
                    return CM5;
                case CS100P:
                case CS150:
                case CS160:
                case LS150:
                case LS160:
                    return CS100P;
                case CM700d:
                case CM600d:
                    return CM700d;
                // Unlisted codes come back as they are, the category codes themselves included:
                // "CM3600" gives "CM3600" and "CS100P" gives "CS100P".
                default:
                    return instrumentCode;
            }
        }
    }
}
