namespace Selretec.Constants
{
    /// <summary>
    /// ColorDataConstant this class define the color data parameter name
    /// </summary>
    public static class ColorDataConstant
    {
        /// <summary>
        /// Color data
        /// </summary>
        public const string ColorData = "ColorData";
    }
}
