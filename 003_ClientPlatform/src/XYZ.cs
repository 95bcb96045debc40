/*
 * Holds one colour stimulus as tristimulus X, Y, Z and keeps a set of derived values in step with
 * it. Every setter stores its inputs and then runs Calculate. Calculate recomputes chromaticity,
 * the ftL and ftC values, normalized XYZ, L u v, the R, G, B flags and CCT through Formulas, and
 * marks the object populated. Zero restores the defaults and runs first in every constructor and
 * in Set. The other setters build on the values already held, so AddXYZ accumulates and Setxy
 * keeps the current Y.
 */
using System;

namespace ClientPlatform
{
	internal class XYZ
	{
		private double[] Rm = new double[3], Gm = new double[3], Bm = new double[3];
	
		private double _X;
		private double _Y;
		private double _Z;
		private double _x;
		private double _y;
		private double _z;
		private double _L;
		private double _u;
		private double _v;
		/// <summary>
		/// The luminance that CalculateXYZn normalizes to; Zero sets it to 100.
		/// </summary>
		private double _Ymax;
		private double _Xn;
		private double _Yn;
		private double _Zn;
		private double _N;
		private double _CCT;
		private double _XftL;
		private double _YftL;
		private double _ZftL;
		private double _XftC;
		private double _YftC;
		private double _ZftC;
		private bool _R;
		private bool _G;
		private bool _B;
		private double Rn;
		private double Gn;
		private double Bn;
	
		/// <summary>
		/// Becomes true after Calculate, and goes back to false only through Zero, including a
		/// rejected Set.
		/// </summary>
		private bool populated;
		private string c;
	
		public XYZ()
		{
			Zero();
		}
		
		public XYZ(double fX, double fY, double fZ)
		{
			Zero();
			SetXYZ(fX, fY, fZ);
		}
		
		public XYZ(XYZ sourceXYZ)
		{
			Zero();
			SetXYZ(sourceXYZ._X, sourceXYZ._Y, sourceXYZ._Z);
		}

		/// <summary>
		/// Resets all members to their initial values
		/// </summary>
		private void Zero()
		{
			populated = false;
			_Ymax = 100;
			_Xn = _Yn = _Zn = 0.0;
			_X = _Y = _Z = 0.0;
			_x = _y = _z = 0.0;
			_L = _u = _v = 0.0;
			_N = _CCT = 0.0;
			_XftL = _YftL = _ZftL = 0.0;
			_XftC = _YftC = _ZftC = 0.0;
			Rm[0] = 3.24071;
			Rm[1] = -1.53726;
			Rm[2] = -0.498571;
			Gm[0] = -0.969258;
			Gm[1] = 1.87599;
			Gm[2] = 0.0415557;
			Bm[0] = 0.0556352;
			Bm[1] = -0.203996;
			Bm[2] = 1.05707;
			Rn = Gn = Bn = 0.0;
			_R = _G = _B = false;
		}

		/// <summary>
		/// Sets object back to 0, and sets to lXYZ coordinates
		/// </summary>
		public bool Set(long precision, long lX, long lY, long lZ)
		{
			Zero();
			// Negative input returns false after Zero has already run, leaving the object reset
			// with IsPopulated false.
			if (lX < 0 || lY < 0 || lZ < 0)
				return false;

			// precision is the count of implied decimal places: precision 3 and lX 12345 give _X
			// 12.345.
			uint divisor = (uint)Math.Pow(10D, (double)precision);
			_X = (double)lX / divisor;
			_Y = (double)lY / divisor;
			_Z = (double)lZ / divisor;

			Calculate();

			return true;
		}

		/// <summary>
		/// Adds the sample's X, Y and Z to the stored ones; chromaticity follows from the sums.
		/// </summary>
		public bool AddXYZ(double fX, double fY, double fZ)
		{
			// Nothing is reset first, so repeated calls keep a running total on top of whatever
			// the object already holds.
			_X = _X + fX;
			_Y = _Y + fY;
			_Z = _Z + fZ;
			Calculate();
			return true;
		}

		public bool SetXYZ(double fX, double fY, double fZ)
		{
			_X = fX;
			_Y = fY;
			_Z = fZ;
			Calculate();
			return true;
		}

		public bool SetxyY(double fx, double fy, double fY)
		{
			_x = fx;
			_y = fy;
			_Y = fY;
			// Formulas.XZ derives X and Z from the given chromaticity and Y. Calculate then
			// recomputes _x and _y from X, Y, Z, replacing the values just stored.
			Formulas.XZ(_x, _y, _Y, out _X, out _Z);

			Calculate();

			return true;
		}

		public bool Setxy(double fx, double fy)
		{
			_x = fx;
			_y = fy;
			// Uses the Y already held, so luminance stays the same while chromaticity changes.
			Formulas.XZ(_x, _y, _Y, out _X, out _Z);
			Calculate();
			return true;
		}

		public bool SetX(double fX)
		{
			_X = fX;
			Calculate();
			return true;
		}

		public bool SetY(double fY)
		{
			_Y = fY;
			// With a stored x and y that are both nonzero, X and Z are rescaled to the new Y and
			// chromaticity is kept. Otherwise X and Z are kept, and chromaticity is recomputed
			// from the new mix.
			if (_x != 0 && _y != 0)
				Formulas.XZ(_x, _y, fY, out _X, out _Z);
			Calculate();
			return true;
		}

		public bool SetZ(double fZ)
		{
			_Z = fZ;
			Calculate();
			return true;
		}

		public string GetXYZ()
		{
			c = "";
			return c;
		}

		public double x { get { return _x; } }
		public double y { get { return _y; } }
		public double z { get { return _z; } }
		public double X { get { return _X; } }
		public double Y { get { return _Y; } }
		public double Z { get { return _Z; } }
		public double L { get { return _L; } }
		public double u { get { return _u; } }
		public double v { get { return _v; } }
		public double N { get { return _N; } }
		public double CCT { get { return _CCT; } }
		public double XftL { get { return _XftL; } }
		public double YftL { get { return _YftL; } }
		public double ZftL { get { return _ZftL; } }
		public double XftC { get { return _XftC; } }
		public double YftC { get { return _YftC; } }
		public double ZftC { get { return _ZftC; } }
		public bool R { get { return _R; } }
		public bool G { get { return _G; } }
		public bool B { get { return _B; } }

		public bool IsPopulated { get { return populated; } }

		/// <summary>
		/// Counts the flags that are set, giving 0 to 3; for example, R and G set gives 2.
		/// </summary>
		public uint RGB { get { return (uint)(0 + (_R ? 1 : 0) + (_G ? 1 : 0) + (_B ? 1 : 0)); }}

		private void Calculate()
		{
			// Chromaticity is computed first because CalculateLuv and CalculateCCT read _x and _y.
			Formulas.xyz(_X, _Y, _Z, out _x, out _y, out _z);

			if (_X != 0)
			{
				_XftL = Formulas.ftL(_X);
				_XftC = Formulas.ftC(_X);
			}
			else
			{
				_XftL = _XftC = 0.0;
			}
			if (_Y != 0)
			{
				_YftL = Formulas.ftL(_Y);
				_YftC = Formulas.ftC(_Y);
			}
			else
			{
				_YftL = _YftC = 0.0;
			}
			if (_Z != 0)
			{
				_ZftL = Formulas.ftL(_Z);
				_ZftC = Formulas.ftC(_Z);
			}
			else
			{
				_ZftL = _ZftC = 0.0;
			}

			CalculateXYZn();
			CalculateLuv();
			CalculateRGB();
			CalculateCCT();
			populated = true;
		}

		private void CalculateXYZn()
		{
			Formulas.XYZnormal(_X, _Y, _Z, _Ymax, out _Xn, out _Yn, out _Zn);
		}

		private void CalculateCCT()
		{
			_N = Formulas.N(this._x, this._y);
			_CCT = Formulas.CCT(this._N);
		}

		private void CalculateRGB()
		{
			// Flags are computed only when some component exceeds 1; otherwise all channel values
			// and flags are cleared.
			if (_X > 1 || _Y > 1 || _Z > 1)
			{
				double tgXn, tgYn, tgZn;
				Formulas.XYZnormal(this._X, this._Y, this._Z, 100, out tgXn, out tgYn, out tgZn);

				Rn = tgXn * 3.5058166088712 + tgYn * -1.73969809277887 + tgZn * -0.544029300490987;
				Gn = tgXn * -1.06904519808492 + tgYn * 1.97777451336599 + tgZn * 0.0351713416355407;
				Bn = tgXn * 0.0563149561082626 + tgYn * -0.197004915659008 + tgZn * 1.05010829919525;

				// A channel's flag is set when its value is more than half the mean of the three.
				// Example: Rn 60, Gn 30 and Bn 10 give a mean of about 33.3 and ratios 1.8, 0.9
				// and 0.3, so R and G are set and B is not.
				double Navg = (Rn + Gn + Bn) / 3.0;
				_R = ((Rn / Navg) > 0.5 ? 1 : 0) != 0;
				_G = ((Gn / Navg) > 0.5 ? 1 : 0) != 0;
				_B = ((Bn / Navg) > 0.5 ? 1 : 0) != 0;
			}
			else
			{
				Rn = 0;
				Gn = 0;
				Bn = 0;
				_R = false;
				_G = false;
				_B = false;
			}
		}

		private void CalculateLuv()
		{
			Formulas.Luv(_x, _y, out _L, out _u, out _v);
		}
	}
}
