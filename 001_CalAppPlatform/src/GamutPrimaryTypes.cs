namespace CalAppPlatform 
{
    /// <summary>
    /// Built in colorspace definitions
    /// </summary>
    public enum GamutPrimaryTypes
    {
        /// <summary>
        /// Rec709 / Rec709 Primaries with sRGB gamma and whitepoint (precise/legacy)
        /// </summary>
		Rec709_sRGB = 0,
        /// <summary>
        /// Rec2020 / Rec709 Primaries with Rec.2020 gamma and whitepoint
        /// </summary>
        Rec2020,
        
        /// <summary>
        /// DCI-P3 Primaries with DI White
        /// </summary>
        DCI_P3,

        /// <summary>
        /// Adobe Primaries/ White with precise gamma 2.2 or 2.199218 + 35/256 for each
        /// </summary>
		Adobe,
		/// <summary>
		/// Values 4 to 6 follow from declaration order.
		/// </summary>
		SMPTE_C,
		EBU_PAL,
		NTSC,
		/// <summary>
		/// Custom is pinned to 7, the value it gets from its position; members inserted above it
		/// would collide with it.
		/// </summary>
		Custom = 7, // Forced order, do not change
    }
}
