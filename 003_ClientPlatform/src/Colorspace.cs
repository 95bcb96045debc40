/*
 * Holds colour-space matrix maths; the one method returns a new inverted array and leaves the
 * input rows unchanged.
 */
namespace ClientPlatform
{
	public static class Colorspace
	{
		/// <summary>
		/// Inverse of a 3×3 matrix given as three rows (adjugate over determinant).
		/// </summary>
		public static void CreateInverseMatrix(RGBMatrixRow[] m, out RGBMatrixRow[] inv)
		{
			double a = m[0].X, b = m[0].Y, c = m[0].Z;
			double d = m[1].X, e = m[1].Y, f = m[1].Z;
			double g = m[2].X, h = m[2].Y, i = m[2].Z;
			// Cofactor expansion along the first row; a singular matrix gives det 0, and every
			// entry then becomes infinite or NaN instead of an exception.
			double det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);

			inv = new RGBMatrixRow[3];
			inv[0].X = (e * i - f * h) / det;
			inv[0].Y = (c * h - b * i) / det;
			inv[0].Z = (b * f - c * e) / det;
			inv[1].X = (f * g - d * i) / det;
			inv[1].Y = (a * i - c * g) / det;
			inv[1].Z = (c * d - a * f) / det;
			inv[2].X = (d * h - e * g) / det;
			inv[2].Y = (b * g - a * h) / det;
			inv[2].Z = (a * e - b * d) / det;
		}
	}
}
