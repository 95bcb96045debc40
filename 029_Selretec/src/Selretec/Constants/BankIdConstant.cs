/*
 * Defines eleven string keys for IDS bank identifiers, each holding exactly its own constant name
 * as text, so callers compare or pass the text itself.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Api property constant for IDS series instrument.
    /// </summary>
    public static class BankIdConstant
    {
        /// <summary>
        /// Only the string values matter to code that uses them; renaming a constant leaves its
        /// text unchanged.
        /// </summary>
        public const string IDS_BANK_ZERO = "IDS_BANK_ZERO";

        public const string IDS_BANK_SINGLE = "IDS_BANK_SINGLE";

        public const string IDS_BANK_SCIE = "IDS_BANK_SCIE";

        public const string IDS_BANK_CUT = "IDS_BANK_CUT";

        public const string IDS_BANK_OPACITY = "IDS_BANK_OPACITY";

        public const string IDS_BANK_ADJ = "IDS_BANK_ADJ";

        public const string IDS_BANK_TRIPLE = "IDS_BANK_TRIPLE";

        public const string IDS_BANK_RAD = "IDS_BANK_RAD";

        public const string IDS_BANK_REF = "IDS_BANK_REF";

        public const string IDS_BANK_DOUBLE = "IDS_BANK_DOUBLE";

        public const string IDS_BANK_FIVE = "IDS_BANK_FIVE";
    }
}
