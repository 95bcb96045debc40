/*
 * Lists seven tier codes as strings equal to their identifiers, such as "DAL" and
 * "CalculateColor", so renaming a constant also changes its code.
 */
namespace Selretec.Constants
{
    public static class TierCode
    {
        public const string DAL = nameof(DAL);
        public const string UI = nameof(UI);
        public const string Queue = nameof(Queue);
        public const string Instrument = nameof(Instrument);
        public const string Business = nameof(Business);
        public const string Communication = nameof(Communication);
        public const string CalculateColor = nameof(CalculateColor);
    }
}
