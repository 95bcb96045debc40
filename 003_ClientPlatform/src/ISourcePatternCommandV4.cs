/*
 * Extends a source pattern with an overall level and separate red, green and blue levels.
 */
namespace ClientPlatform
{
	public interface ISourcePatternCommandV4 : ISourcePattern
	{
		int Level { get; }

		int RedLevel { get; }

		int GreenLevel { get; }

		int BlueLevel { get; }

	}

}
