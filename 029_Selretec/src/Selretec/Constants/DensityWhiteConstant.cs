namespace Selretec.Constants
{
    /// <summary>
    /// Density and white paper constants
    /// </summary>
    public static class DensityWhiteConstant
    {
        /// <summary>
        /// Absolute values
        /// </summary>
        public const string IDS_DEN_ABS = "IDS_DEN_ABS";

        /// <summary>
        /// white paper
        /// </summary>
        public const string IDS_DEN_PAPER = "IDS_DEN_PAPER";
    }
}
