namespace CalAppPlatform
{
    /// <summary>
    /// Type of interpolation to use for grayscale adjustments.
    /// </summary>
    public enum GrayscalePriorityInterpolationMethod
    {
        /// <summary>
        /// No adjustments are made
        /// </summary>
        None,
        /// <summary>
        /// Interpolation is performed along the RGB color axis
        /// </summary>
        Percentage,
        
        /// <summary>
        /// Interpolation is performed in bands by bis box region
        /// </summary>
        Box, 

        /// <summary>
        /// Interpolation is performed in bands by bit box region and then along the RBG color axis
        /// </summary>
		BoxPercentage
    }
}
