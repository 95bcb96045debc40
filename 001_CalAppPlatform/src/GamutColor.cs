/*
 * Gamut color names numbered 0 (White) through 8 (ReferenceBlack) in declared order.
 */
namespace CalAppPlatform 
{
    public enum GamutColor
    {
		White = 0,
		Red,
		Green,
		Blue,
		Cyan, 
		Magenta,
		Yellow,
		ReferenceWhite, 
		ReferenceBlack
    }
}
