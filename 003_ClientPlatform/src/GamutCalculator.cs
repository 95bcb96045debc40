/*
 * Derives a display gamut's colorimetric data from the chromaticities of its white point and its
 * red, green and blue primaries, and writes every result back into the CalGamut given to the
 * constructor. PopulateYn solves three linear equations so that the primaries' XYZ add up to the
 * white's XYZ, which gives each primary's luminance. It then sums pairs of those luminances for
 * cyan, magenta and yellow. PopuluateSecondaries fills in the secondaries' chromaticity through
 * Formulas. UpdateMatrix builds a matrix from the primaries and the white and copies its rows into
 * R, G and B. All three methods read White's x, y and Yn, so those must be filled in before any of
 * them is called.
 */
using System;

namespace ClientPlatform
{
	public class GamutCalculator
	{
		/// <summary>
		/// The gamut that every public method reads from and writes into in place; callers see the
		/// results through their own reference to the same object.
		/// </summary>
		private readonly CalGamut TargetGamut;
		
		public GamutCalculator(CalGamut targetGamut)
		{
			if (targetGamut == null)
			{
				throw new Exception("target gamut cannot be null");
			}

			TargetGamut = targetGamut;
		}

		public void PopuluateSecondaries()
		{
			// Each secondary's chromaticity comes from Formulas, using the white point and all
			// three primaries as input. Its luminance is the sum of the two primaries it mixes, as
			// currently stored, so those Yn values must already be set, for example by PopulateYn.
			TargetGamut.Cyan.x = Formulas.Cx(
				TargetGamut.White.x, TargetGamut.White.y,
				TargetGamut.Red.x, TargetGamut.Red.y,
				TargetGamut.Green.x, TargetGamut.Green.y,
				TargetGamut.Blue.x, TargetGamut.Blue.y);
			TargetGamut.Cyan.y = Formulas.Cy(
				TargetGamut.White.x, TargetGamut.White.y,
				TargetGamut.Red.x, TargetGamut.Red.y,
				TargetGamut.Green.x, TargetGamut.Green.y,
				TargetGamut.Blue.x, TargetGamut.Blue.y);
			TargetGamut.Cyan.Yn = TargetGamut.Blue.Yn + TargetGamut.Green.Yn;
			
			TargetGamut.Magenta.x = Formulas.Mx(
				TargetGamut.White.x, TargetGamut.White.y,
				TargetGamut.Red.x, TargetGamut.Red.y,
				TargetGamut.Green.x, TargetGamut.Green.y,
				TargetGamut.Blue.x, TargetGamut.Blue.y);
			TargetGamut.Magenta.y = Formulas.My(
				TargetGamut.White.x, TargetGamut.White.y,
				TargetGamut.Red.x, TargetGamut.Red.y,
				TargetGamut.Green.x, TargetGamut.Green.y,
				TargetGamut.Blue.x, TargetGamut.Blue.y);
			TargetGamut.Magenta.Yn = TargetGamut.Red.Yn + TargetGamut.Blue.Yn;
			
			TargetGamut.Yellow.x = Formulas.Yx(
				TargetGamut.White.x, TargetGamut.White.y,
				TargetGamut.Red.x, TargetGamut.Red.y,
				TargetGamut.Green.x, TargetGamut.Green.y,
				TargetGamut.Blue.x, TargetGamut.Blue.y);
			TargetGamut.Yellow.y = Formulas.Yy(
				TargetGamut.White.x, TargetGamut.White.y,
				TargetGamut.Red.x, TargetGamut.Red.y,
				TargetGamut.Green.x, TargetGamut.Green.y,
				TargetGamut.Blue.x, TargetGamut.Blue.y);
			TargetGamut.Yellow.Yn = TargetGamut.Green.Yn + TargetGamut.Red.Yn;
		}
		
		public void PopulateYn()
		{
			// White's chromaticity becomes absolute XYZ scaled by White.Yn, and these three values
			// are the right-hand sides of the system solved below.
			XYZ W_xyz = Convert_xyY_XYZ(TargetGamut.White);
			double R_Yn, G_Yn, B_Yn;

			//equation 1
			var eq1_Sum = W_xyz.X;
			// A primary adds (x/y)·Yn to X, Yn to Y and ((1-x-y)/y)·Yn to Z, so these ratios are
			// the coefficients of the unknown luminances. A primary with y of zero divides by zero
			// here.
			var eq1_X_Factor = TargetGamut.Red.x / TargetGamut.Red.y;
			var eq1_Y_Factor = TargetGamut.Green.x / TargetGamut.Green.y;
			var eq1_Z_Factor = TargetGamut.Blue.x / TargetGamut.Blue.y;

			//equation 2
			var eq2_Sum = W_xyz.Y;
			// Equation 2 requires the three luminances to add up to White.Yn.
			var eq2_X_Factor = 1D;
			var eq2_Y_Factor = 1D;
			var eq2_Z_Factor = 1D;

			//equation 3
			var eq3_Sum = W_xyz.Z;
			var eq3_X_Factor = (1 - TargetGamut.Red.x - TargetGamut.Red.y) / TargetGamut.Red.y;
			var eq3_Y_Factor = (1 - TargetGamut.Green.x - TargetGamut.Green.y) / TargetGamut.Green.y;
			var eq3_Z_Factor = (1 - TargetGamut.Blue.x - TargetGamut.Blue.y) / TargetGamut.Blue.y;

			// The results come back in column order: red, green, blue.
			SolveForXYZ(eq1_Sum, eq1_X_Factor, eq1_Y_Factor, eq1_Z_Factor, eq2_Sum, eq2_X_Factor, eq2_Y_Factor, eq2_Z_Factor, eq3_Sum, eq3_X_Factor, eq3_Y_Factor, eq3_Z_Factor, out R_Yn, out G_Yn, out B_Yn);

            TargetGamut.Red.SetYn(R_Yn);
			TargetGamut.Green.SetYn(G_Yn);
			TargetGamut.Blue.SetYn(B_Yn);
			
			TargetGamut.Cyan.SetYn(B_Yn + G_Yn);
			TargetGamut.Magenta.SetYn(B_Yn + R_Yn);
			TargetGamut.Yellow.SetYn(R_Yn + G_Yn);
		}
		
		public void UpdateMatrix()
		{
			var W = Convert_xyY_XYZ(TargetGamut.White);
			RGBMatrixRow[] matrix_xyzRGB;

			CalculateXYZ_Matrix(
				TargetGamut.Red,
				TargetGamut.Green,
				TargetGamut.Blue,
				W.X,
				W.Y,
				W.Z,
				out matrix_xyzRGB);
			
			TargetGamut.R.CopyXYZ_From(matrix_xyzRGB[0]);
			TargetGamut.G.CopyXYZ_From(matrix_xyzRGB[1]);
			TargetGamut.B.CopyXYZ_From(matrix_xyzRGB[2]);
		}
		
		#region private

		struct xy
		{
			public double x;
			public double y;
			public double Y;
		}

		private struct XYZ
		{
			public double X;
			public double Y;
			public double Z;
		}
		
		/// <summary>
		/// Builds a 3x3 matrix whose columns are the primaries at unit luminance and passes it to
		/// Colorspace.CreateInverseMatrix. It multiplies the white XYZ by the returned matrix to
		/// get one factor per primary (Sx, Sy, Sz) and scales each column by its factor. The scaled
		/// matrix goes through CreateInverseMatrix again to give the output.
		/// </summary>
		internal static void CalculateXYZ_Matrix(
			SingleColorTarget red,
			SingleColorTarget green,
			SingleColorTarget blue,
			double white_X, double white_Y, double white_Z,
			out RGBMatrixRow[] resultMatrix)
		{
			var XYZ_matrix = new[] { new RGBMatrixRow(), new RGBMatrixRow(), new RGBMatrixRow() };

			//Get Xr, Xr/Yr, which is what is calc'ed
			var Rx = red.x / red.y;
			var Gx = green.x / green.y;
			var Bx = blue.x / blue.y;

			//Y = 1 for xyz
			var Ry = 1;
			var Gy = 1;
			var By = 1;

			//Calculate z / y
			var Rz = (1 - red.x - red.y) / red.y;
			var Gz = (1 - green.x - green.y) / green.y;
			var Bz = (1 - blue.x - blue.y) / blue.y;

			// The row index is the X, Y or Z component, while the fields hold the primaries: X
			// holds red, Y green and Z blue.
			XYZ_matrix[0].X = Rx;
			XYZ_matrix[0].Y = Gx;
			XYZ_matrix[0].Z = Bx;
			XYZ_matrix[1].X = Ry;
			XYZ_matrix[1].Y = Gy;
			XYZ_matrix[1].Z = By;
			XYZ_matrix[2].X = Rz;
			XYZ_matrix[2].Y = Gz;
			XYZ_matrix[2].Z = Bz;
			
			RGBMatrixRow[] XYZ_invmatrix;
			Colorspace.CreateInverseMatrix(XYZ_matrix, out XYZ_invmatrix);

			double Sx = white_X * XYZ_invmatrix[0].X + white_Y * XYZ_invmatrix[0].Y + white_Z * XYZ_invmatrix[0].Z;
			double Sy = white_X * XYZ_invmatrix[1].X + white_Y * XYZ_invmatrix[1].Y + white_Z * XYZ_invmatrix[1].Z;
			double Sz = white_X * XYZ_invmatrix[2].X + white_Y * XYZ_invmatrix[2].Y + white_Z * XYZ_invmatrix[2].Z;

			var scaled = new[] { new RGBMatrixRow(), new RGBMatrixRow(), new RGBMatrixRow() };

			// Only columns are scaled, so row 1, which starts at 1, becomes Sx, Sy, Sz themselves.
			scaled[0].X = XYZ_matrix[0].X * Sx;
			scaled[0].Y = XYZ_matrix[0].Y * Sy;
			scaled[0].Z = XYZ_matrix[0].Z * Sz;
			scaled[1].X = XYZ_matrix[1].X * Sx;
			scaled[1].Y = XYZ_matrix[1].Y * Sy;
			scaled[1].Z = XYZ_matrix[1].Z * Sz;
			scaled[2].X = XYZ_matrix[2].X * Sx;
			scaled[2].Y = XYZ_matrix[2].Y * Sy;
			scaled[2].Z = XYZ_matrix[2].Z * Sz;

			Colorspace.CreateInverseMatrix(scaled, out resultMatrix);
		}
		
		/// <summary>
		/// Eliminates X between equations 1 and 2 and between equations 1 and 3. It solves the two
		/// equations left over for Y and Z, then substitutes them back into equation 1 to get X.
		/// The initial 1s are overwritten on every path that returns.
		/// </summary>
		private static void SolveForXYZ(
			double eq1_Sum, double eq1_X_Factor, double eq1_Y_Factor, double eq1_Z_Factor,
			double eq2_Sum, double eq2_X_Factor, double eq2_Y_Factor, double eq2_Z_Factor,
			double eq3_Sum, double eq3_X_Factor, double eq3_Y_Factor, double eq3_Z_Factor,
			out double X, out double Y, out double Z)
		{
			X = 1D;
			Y = 1D;
			Z = 1D;

			//Change to equation 1
			double Sum1, Y1_Factor, Z1_Factor;
			SolveFor_X(eq1_Sum, eq1_X_Factor, eq1_Y_Factor, eq1_Z_Factor, eq2_Sum, eq2_X_Factor, eq2_Y_Factor, eq2_Z_Factor, out Sum1, out Y1_Factor, out Z1_Factor);

			//Change to equation 2
			double Sum2, Y2_Factor, Z2_Factor;
			SolveFor_X(eq1_Sum, eq1_X_Factor, eq1_Y_Factor, eq1_Z_Factor, eq3_Sum, eq3_X_Factor, eq3_Y_Factor, eq3_Z_Factor, out Sum2, out Y2_Factor, out Z2_Factor);

			//Solve for Y and Z, as we now have those two equations
			Solve(Sum1, Y1_Factor, Z1_Factor, Sum2, Y2_Factor, Z2_Factor, out Y, out Z);

			//With Y and Z determined, X, Y and Z, can be solved
			X = Solve(eq1_Sum, eq1_X_Factor, eq1_Y_Factor, eq1_Z_Factor, Y, Z);
		}

		private static void SolveFor_X(
			double eq1_Sum, double eq1_X_Factor, double eq1_Y_Factor, double eq1_Z_Factor,
			double eq2_Sum, double eq2_X_Factor, double eq2_Y_Factor, double eq2_Z_Factor,
			out double Sum, out double Y_Factor, out double Z_Factor)
		{
			// Scales equation 1 so its X factor equals equation 2's, then subtracts, leaving only
			// Y and Z. Example: 2X+4Y+6Z=10 and X+Y+Z=3 give common_X 2, scaled factors 1, 2, 3
			// with sum 5, and the result Y+2Z=2.
			var common_X = eq1_X_Factor / eq2_X_Factor;
			var tglobal = eq1_Sum / common_X;

			var tg_x = eq1_X_Factor / common_X;
			var tg_y = eq1_Y_Factor / common_X;
			var tg_z = eq1_Z_Factor / common_X;

			// The scaled X factor must match equation 2's to within 1e-7, otherwise an exception
			// is thrown instead of returning an equation that still holds X.
			if (Math.Abs(tg_x - eq2_X_Factor) > 0.0000001)
			{
				throw new Exception("Did my Math wrong");
			}
			Sum = tglobal - eq2_Sum;
			Y_Factor = tg_y - eq2_Y_Factor;
			Z_Factor = tg_z - eq2_Z_Factor;
		}

		private static void Solve(double eq1_Sum, double eq1_Y_Factor, double eq1_Z_Factor, double eq2_Sum, double eq2_Y_Factor, double eq2_Z_Factor,
			out double Y, out double Z)
		{
			//eliminating y to solve for z
			var common_Y = eq1_Y_Factor / eq2_Y_Factor;
			var tglobal = eq1_Sum / common_Y;
			var tg_y = eq1_Y_Factor / common_Y;
			var tg_z = eq1_Z_Factor / common_Y;

			var tg_d = tg_y - eq2_Y_Factor;
			// Each elimination is checked the same way: the eliminated factor must cancel to
			// within 1e-7, or an exception is thrown.
			if (Math.Abs(tg_d) > 0.0000001)
			{
				throw new Exception("Did my Math wrong");
			}

			var tg_t = tglobal - eq2_Sum;
			var tg_r = tg_z - eq2_Z_Factor;
			Z = tg_t / tg_r;



			//eliminating z to solve for y
			common_Y = eq1_Z_Factor / eq2_Z_Factor;
			var tg_t2 = eq1_Sum / common_Y;
			tg_y = eq1_Y_Factor / common_Y;
			tg_z = eq1_Z_Factor / common_Y;

			tg_r = tg_z - eq2_Z_Factor;
			if (Math.Abs(tg_r) > 0.0000001)
			{
				throw new Exception("Did my Math wrong");
			}

			tg_t = tg_t2 - eq2_Sum;
			tg_d = tg_y - eq2_Y_Factor;
			Y = tg_t / tg_d;
		}

		private static double Solve(double Sum, double X_Factor, double Y_Factor, double Z_Factor, double Y, double Z)
		{
			// Back-substitution: with 2X+4Y+6Z=10, Y=1 and Z=0.5, the result is (10-4-3)/2 = 1.5.
			var tg_y = Y_Factor * Y;
			var tg_z = Z_Factor * Z;
			return (Sum - tg_y - tg_z) / X_Factor;
		}
		
		private static XYZ Convert_xyY_XYZ(IxyYn source)
		{
			XYZ dest = new XYZ();

			// Example: x 0.3127, y 0.3290 and Yn 1 give X about 0.9505 and Z about 1.0891. A y of
			// zero divides by zero.
			dest.X = source.x * source.Yn / source.y;
			dest.Y = source.Yn;
			dest.Z = (1 - source.x - source.y) * source.Yn / source.y;

			return dest;
		}

		#endregion
	}
}
