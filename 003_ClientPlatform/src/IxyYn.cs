/*
 * Declares settable x, y and Yn coordinates held as doubles.
 */
namespace ClientPlatform
{
	public interface IxyYn
	{
		double x { get; set; }
		double y { get; set; }

		double Yn { get; set; }
	}
}
