/*
 * Builds Rec.709 primaries with a D65 white and checks the GamutCalculator steps against the sRGB
 * reference figures. Arrays are compared through a tolerance comparer, because the calculated
 * values differ from the four-decimal references in later digits.
 */
using ClientPlatform;
using Xunit;

namespace Tests.ClientPlatform
{
	public class GamutCalculatorTests
	{
		private static CalGamut Rec709(double whiteYn)
		{
			var g = new CalGamut();
			g.White.x = 0.3127; g.White.y = 0.3290; g.White.Yn = whiteYn;
			g.Red.x = 0.64; g.Red.y = 0.33;
			g.Green.x = 0.30; g.Green.y = 0.60;
			g.Blue.x = 0.15; g.Blue.y = 0.06;
			return g;
		}

		[Fact]
		public void PopulateYn_splits_white_luminance_by_the_Rec709_coefficients()
		{
			var g = Rec709(100);
			new GamutCalculator(g).PopulateYn();
			Assert.Equal(21.26, g.Red.Yn, 2);
			Assert.Equal(71.52, g.Green.Yn, 2);
			Assert.Equal(7.22, g.Blue.Yn, 2);
			// Yellow's luminance is the sum of red and green: 21.26 + 71.52 = 92.78.
			Assert.Equal(92.78, g.Yellow.Yn, 2);
		}

		[Fact]
		public void PopuluateSecondaries_gives_the_Rec709_secondaries()
		{
			// A white luminance of 1 keeps the matrix at its unit scale, matching the published
			// sRGB matrix.
			var g = Rec709(1);
			new GamutCalculator(g).PopuluateSecondaries();
			Assert.Equal(new[] { 0.2246, 0.3287, 0.3209, 0.1542, 0.4193, 0.5053 },
				new[] { g.Cyan.x, g.Cyan.y, g.Magenta.x, g.Magenta.y, g.Yellow.x, g.Yellow.y }, new RoundedTo4());
		}

		[Fact]
		public void UpdateMatrix_gives_the_sRGB_XYZ_to_RGB_matrix()
		{
			var g = Rec709(1);
			new GamutCalculator(g).UpdateMatrix();
			// The rows of the XYZ-to-RGB matrix are read from R, G and B in that order.
			Assert.Equal(new[] { 3.2406, -1.5372, -0.4986, -0.9689, 1.8758, 0.0415, 0.0557, -0.2040, 1.0570 },
				new[] { g.R.X, g.R.Y, g.R.Z, g.G.X, g.G.Y, g.G.Z, g.B.X, g.B.Y, g.B.Z }, new RoundedTo4());
		}

		/// <summary>
		/// The 0.0006 tolerance is a little above half a step in the fourth decimal. GetHashCode
		/// returns 0 for every value so that near-equal values never hash apart, which leaves every
		/// decision to Equals.
		/// </summary>
		private class RoundedTo4 : System.Collections.Generic.IEqualityComparer<double>
		{
			public bool Equals(double a, double b) { return System.Math.Abs(a - b) < 0.0006; }
			public int GetHashCode(double d) { return 0; }
		}
	}
}
