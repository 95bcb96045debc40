/*
 * Names two pattern kinds: StandardCommandV4 is 0 and CommandRGB is 1.
 */
namespace ClientPlatform
{
	public enum SourcePatternType
	{
		StandardCommandV4,
		CommandRGB
	}
}
