// Short example of the ClientPlatform colour maths: ΔE by each formula, xyY→XYZ, CCT of D65, and
// the RGB→XYZ matrix of a Rec.709 gamut.
using System;
using ClientPlatform;

namespace ClientPlatformExample
{
	internal static class Program
	{
		private static void Main()
		{
			// A reddish reading (XYZ) against a neutral grey target, both relative to a D65 white.
			foreach (DeltaEFormula f in Enum.GetValues(typeof(DeltaEFormula)))
				Console.WriteLine("dE {0,-8} {1:F4}", f, Formulas.dExyY(f, 20.20, 20.00, 20.50, 19.01, 20.00, 21.78, 0.3127, 0.3290, 1));
			Console.WriteLine("dE2000 of Lab (50, 2.6772, -79.7751) vs (50, 0, -82.7485): {0:F4}",
				Formulas.DeltaE2000(50, 2.6772, -79.7751, 50, 0, -82.7485));

			double X, Z;
			Formulas.XZ(0.3127, 0.3290, 100, out X, out Z);
			Console.WriteLine("xyY (0.3127, 0.3290, 100) -> XYZ ({0:F3}, 100, {1:F3})", X, Z);

			Console.WriteLine("CCT of D65: {0:F0} K", Formulas.CCT(Formulas.N(0.3127, 0.3290)));

			var gamut = new CalGamut();
			Set(gamut.White, 0.3127, 0.3290, 1);
			Set(gamut.Red, 0.64, 0.33, 0);
			Set(gamut.Green, 0.30, 0.60, 0);
			Set(gamut.Blue, 0.15, 0.06, 0);
			var calc = new GamutCalculator(gamut);
			calc.PopulateYn();
			calc.PopuluateSecondaries();
			calc.UpdateMatrix();
			Console.WriteLine("Rec.709 Yn: R {0:F4}  G {1:F4}  B {2:F4}", gamut.Red.Yn, gamut.Green.Yn, gamut.Blue.Yn);
			Console.WriteLine("Rec.709 secondaries: C ({0:F4}, {1:F4})  M ({2:F4}, {3:F4})  Y ({4:F4}, {5:F4})",
				gamut.Cyan.x, gamut.Cyan.y, gamut.Magenta.x, gamut.Magenta.y, gamut.Yellow.x, gamut.Yellow.y);

			RGBMatrixRow[] rgbToXyz;
			Colorspace.CreateInverseMatrix(new[] { gamut.R, gamut.G, gamut.B }, out rgbToXyz);
			Console.WriteLine("Rec.709 RGB->XYZ matrix:");
			foreach (var row in rgbToXyz)
				Console.WriteLine("  {0,8:F4} {1,8:F4} {2,8:F4}", row.X, row.Y, row.Z);
		}

		private static void Set(SingleColorTarget target, double x, double y, double Yn)
		{
			target.x = x;
			target.y = y;
			target.Yn = Yn;
		}
	}
}
