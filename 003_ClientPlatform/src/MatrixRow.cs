/*
 * Holds an X, Y, Z triple; CopyXYZ_From overwrites all three from a row passed by value.
 */
namespace ClientPlatform
{
	public struct RGBMatrixRow
	{
		public double X;
		public double Y;
		public double Z;

		public void CopyXYZ_From(RGBMatrixRow source)
		{
			X = source.X;
			Y = source.Y;
			Z = source.Z;
		}
	}
}
