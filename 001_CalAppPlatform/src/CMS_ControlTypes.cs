namespace CalAppPlatform 
{
    /// <summary>
    /// Kind of CMS controls exposed by a device
    /// </summary>
    public enum CMS_ControlTypes
    {
        /// <summary>
        /// No CMS controls
        /// </summary>
        None = 0,

        /// <summary>
        /// Hue and saturation controls
        /// </summary>
        HS,

        /// <summary>
        /// Hue, saturation and luminance controls
        /// </summary>
        HSL,

        /// <summary>
        /// Red, green and blue controls
        /// </summary>
        RGB,

        /// <summary>
        /// Control type is a matrix.
        /// </summary>
        Matrix
    }
}
