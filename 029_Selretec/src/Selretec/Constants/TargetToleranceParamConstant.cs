/*
 * Holds fifteen tolerance parameter names as strings equal to their identifiers. Each of the 25,
 * 45 and 75 degree angles has a CMC pair ending in l and c and a dE00 triple ending in l, c and h.
 * Each name ends in a lowercase letter, so exact-case matches need "Paraml", not "ParamL".
 */
namespace Selretec.Constants
{
    public static class TargetToleranceParamConstant
    {
        /// <summary>
        /// Six CMC keys: for each angle, l and then c.
        /// </summary>
        public const string Tolerance25DegCMCParaml = nameof(Tolerance25DegCMCParaml);
        public const string Tolerance25DegCMCParamc = nameof(Tolerance25DegCMCParamc);
        public const string Tolerance45DegCMCParaml = nameof(Tolerance45DegCMCParaml);
        public const string Tolerance45DegCMCParamc = nameof(Tolerance45DegCMCParamc);
        public const string Tolerance75DegCMCParaml = nameof(Tolerance75DegCMCParaml);
        public const string Tolerance75DegCMCParamc = nameof(Tolerance75DegCMCParamc);
        /// <summary>
        /// Nine dE00 keys: for each angle, l, c and then h.
        /// </summary>
        public const string Tolerance25DegdE00Paraml = nameof(Tolerance25DegdE00Paraml);
        public const string Tolerance25DegdE00Paramc = nameof(Tolerance25DegdE00Paramc);
        public const string Tolerance25DegdE00Paramh = nameof(Tolerance25DegdE00Paramh);
        public const string Tolerance45DegdE00Paraml = nameof(Tolerance45DegdE00Paraml);
        public const string Tolerance45DegdE00Paramc = nameof(Tolerance45DegdE00Paramc);
        public const string Tolerance45DegdE00Paramh = nameof(Tolerance45DegdE00Paramh);
        public const string Tolerance75DegdE00Paraml = nameof(Tolerance75DegdE00Paraml);
        public const string Tolerance75DegdE00Paramc = nameof(Tolerance75DegdE00Paramc);
        public const string Tolerance75DegdE00Paramh = nameof(Tolerance75DegdE00Paramh);
    }
}
