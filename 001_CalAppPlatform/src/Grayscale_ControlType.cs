namespace CalAppPlatform
{
    /// <summary>
    /// Type of grayscale controls that are supported for an individual RGB channel
    /// </summary>
    public enum Grayscale_ControlType
    {
        /// <summary>
        /// No grayscale controls in this channel
        /// </summary>
		None,

        /// <summary>
        /// Contains level, gain and gamma controls
        /// </summary>
        RGB,
        /// <summary>
        /// Contains level, gain and gamma controls on blue
        /// </summary>
        RGB_B,

        /// <summary>
        /// Contains level, gain and gamma controls on green
        /// </summary>
        RGB_G, 

        /// <summary>
        /// Contains level, gain and gamma controls on red and blue
        /// </summary>
        RB,
        
        /// <summary>
        /// Contains level, gain and gamma controls on green and blue
        /// </summary>
        GB,

        /// <summary>
        /// Contains level, gain and gamma controls on red and green
        /// </summary>
        RG,
        
        /// <summary>
        /// Contains only a luma gamma control
        /// </summary>
        Luma
    }
}
