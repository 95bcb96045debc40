namespace CalAppPlatform 
{
    /// <summary>
    /// RGBCMY or WRGBCMY if the device supports white
    /// </summary>
    public enum CMS_ControlPoints
    {
		/// <summary>
		/// Ref White, Ref Black, Red, Green, Blue, Cyan, Magenta, Yellow
		/// </summary>
		WRGBCMY,

		/// <summary>
		/// Ref White, Ref Black, Red, Green, Blue
		/// </summary>
        WRGB,

		/// <summary>
		/// Red, Green, Blue, Cyan, Magenta, Yellow
		/// </summary>
        RGBCMY, 

		/// <summary>
		/// Red, Green, Blue
		/// </summary>
        RGB, 

		/// <summary>
		/// Control type is a matrix.
		/// </summary>
        Matrix,
        
		/// <summary>
		/// Control not set yet, or control not supported
		/// </summary>
        None
    }
}
