/*
 * Checks the colour formulas in ClientPlatform against reference numbers: CIEDE2000 pairs, u'v'
 * differences, the ITU gamma curve and its inverse, sRGB rounding, and XYZ measurements built from
 * xyY or from summed samples. Each Assert.Equal with a third argument compares only that many
 * decimal places.
 */
using ClientPlatform;
using Xunit;

namespace Tests.ClientPlatform
{
	public class FormulasTests
	{
		// CIEDE2000 test pairs and results published by Sharma, Wu and Dalal (2005).
		[Theory]
		[InlineData(50, 2.6772, -79.7751, 50, 0, -82.7485, 2.0425)]
		[InlineData(50, 0, 0, 50, -1, 2, 2.3669)]
		[InlineData(50, 2.49, -0.001, 50, -2.49, 0.0009, 7.1792)]
		[InlineData(50, 2.49, -0.001, 50, -2.49, 0.0011, 7.2195)]
		[InlineData(50, -0.001, 2.49, 50, 0.0009, -2.49, 4.8045)]
		[InlineData(50, 2.5, 0, 73, 25, -18, 27.1492)]
		[InlineData(50, 2.5, 0, 56, -27, -3, 31.9030)]
		[InlineData(22.7233, 20.0904, -46.6940, 23.0331, 14.9730, -42.5619, 2.0373)]
		[InlineData(2.0776, 0.0795, -1.1350, 0.9033, -0.0636, -0.5514, 0.9082)]
		public void DeltaE2000_matches_the_published_test_pairs(double L1, double a1, double b1, double L2, double a2, double b2, double expected)
		{
			// Four places matches the precision of the published results.
			Assert.Equal(expected, Formulas.DeltaE2000(L1, a1, b1, L2, a2, b2), 4);
		}

		[Fact]
		public void DeltaE_uv_of_two_chromaticities_uses_their_u_v_prime()
		{
			// Illuminant A (u'v' 0.2560, 0.5243) against D65 (0.1978, 0.4683).
			Assert.Equal(105.0, Formulas.dExy(DeltaEFormula.dEuv, 0.44757, 0.40745, 0.3127, 0.3290, 0.3127, 0.3290), 0);
			Assert.Equal(0.0582, Formulas.dExy(DeltaEFormula.dEuvDiff, 0.44757, 0.40745, 0.3127, 0.3290, 0.3127, 0.3290), 3);
		}

		[Fact]
		public void ITU_gamma_curve_meets_its_linear_segment_and_GammaPoint_recovers_its_gamma()
		{
			// Rec.709 decoding: the power segment (offset 0.099) meets stim / 4.5 at the 0.0812 break.
			Assert.Equal(0.0812 / 4.5, Formulas.Y(GammaFormulas.ITU_EBU, 0.0813, 1 / 0.45, 1000, 100, 0.1), 3);
			var fY = Formulas.Y(GammaFormulas.ITU_EBU, 0.5, 2.4, 1000, 100, 0.1);
			// GammaPoint, given the Y that Y produced for the same stimulus 0.5, must return the
			// gamma 2.4 used to produce it, so the two methods must act as inverses.
			Assert.Equal(2.4, Formulas.GammaPoint(GammaFormulas.ITU_EBU, 0.5, fY, 2.4, 1000, 100, 0.1), 6);
		}

		[Fact]
		public void RGBtosRGB_rounds_on_the_sRGB_curve()
		{
			// Linear 0.2140 encodes to sRGB 0.5, so it splits the rounding of the result.
			double R, G, B;
			Formulas.RGBtosRGB(0.22, 0.21, 0.002, out R, out G, out B);
			// 0.22 lies above the 0.2140 break and rounds to 1, while 0.21 and 0.002 lie below it
			// and round to 0.
			Assert.Equal(new[] { 1.0, 0.0, 0.0 }, new[] { R, G, B });
		}

		[Fact]
		public void Measurement_from_xyY_of_D65_gives_its_XYZ_u_v_prime_and_CCT()
		{
			var m = new XYZ();
			m.SetxyY(0.3127, 0.3290, 100);
			// X = x / y × Y = 0.3127 / 0.3290 × 100 = 95.046, and Z = (1 − x − y) / y × Y = 0.3583
			// / 0.3290 × 100 = 108.906.
			Assert.Equal(95.046, m.X, 3);
			Assert.Equal(108.906, m.Z, 3);
			// u' = 4x / (−2x + 12y + 3) = 1.2508 / 6.3226 = 0.1978.
			Assert.Equal(0.1978, m.u, 4);
			Assert.Equal(0.4683, m.v, 4);
			Assert.Equal(6504, m.CCT, 0);
		}

		[Fact]
		public void AddXYZ_sums_the_samples_tristimulus()
		{
			var m = new XYZ();
			m.AddXYZ(47.523, 50, 54.453);
			m.AddXYZ(47.523, 50, 54.453);
			// Two equal samples double Z to 108.906, yet x = X / (X + Y + Z) = 95.046 / 303.952
			// stays 0.3127, because scaling all three values keeps the chromaticity.
			Assert.Equal(108.906, m.Z, 3);
			Assert.Equal(0.3127, m.x, 4);
		}
	}
}
