// Stand-in for the maker's Cal.CalIO meter-profile library (not served): the members that
// Util_App_FourColorMatrix's four-colour matrix tool calls. The matrix is the four-colour method: it uses the chromaticities
// of the red, green and blue readings and the full white reading of both sets.
using System;

namespace Cal.CalIO
{
    public interface IXYZ
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    /// <summary>
    /// One row of a 3x3 correction matrix: output component I (0 X, 1 Y, 2 Z) = X*X + Y*Y + Z*Z of
    /// the input.
    /// </summary>
    public class MeterProfileRow
    {
        public double I { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>
    /// A meter correction matrix; a new one is the identity.
    /// </summary>
    public class MeterProfile_XYZ
    {
        public MeterProfileRow[] Rows { get; set; }

        public MeterProfile_XYZ() : this(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }) { }

        internal MeterProfile_XYZ(double[,] m)
        {
            Rows = new MeterProfileRow[3];
            for (int i = 0; i < 3; i++)
                Rows[i] = new MeterProfileRow { I = i, X = m[i, 0], Y = m[i, 1], Z = m[i, 2] };
        }
    }

    public static class FourColorMatrix
    {
        /// <summary>
        /// The matrix that takes the reference readings (refW..refB) onto the target readings
        /// (tgtW..tgtB): primaries to the same chromaticity, white to the same XYZ.
        /// </summary>
        public static MeterProfile_XYZ CalculateMatrix(IXYZ refW, IXYZ refR, IXYZ refG, IXYZ refB, IXYZ tgtW, IXYZ tgtR, IXYZ tgtG, IXYZ tgtB)
        {
            double[,] from = Normalised(refW, refR, refG, refB);
            double[,] to = Normalised(tgtW, tgtR, tgtG, tgtB);
            double[,] m = Multiply(to, Inverse(from));
            // Scale so the reference white comes out with the target white's luminance.
            double y = m[1, 0] * refW.X + m[1, 1] * refW.Y + m[1, 2] * refW.Z;
            double k = tgtW.Y / y;
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m[i, j] *= k;
            return new MeterProfile_XYZ(m);
        }

        // Columns: the chromaticity xyz of R, G, B, each weighted so that the three add up to the white's xyz.
        static double[,] Normalised(IXYZ w, IXYZ r, IXYZ g, IXYZ b)
        {
            var p = new double[3, 3];
            var primaries = new[] { r, g, b };
            for (int j = 0; j < 3; j++)
            {
                double[] c = Chromaticity(primaries[j]);
                for (int i = 0; i < 3; i++)
                    p[i, j] = c[i];
            }
            double[] cw = Chromaticity(w);
            double[,] inv = Inverse(p);
            for (int j = 0; j < 3; j++)
            {
                double weight = inv[j, 0] * cw[0] + inv[j, 1] * cw[1] + inv[j, 2] * cw[2];
                for (int i = 0; i < 3; i++)
                    p[i, j] *= weight;
            }
            return p;
        }

        static double[] Chromaticity(IXYZ c)
        {
            double sum = c.X + c.Y + c.Z;
            return new[] { c.X / sum, c.Y / sum, c.Z / sum };
        }

        static double[,] Multiply(double[,] a, double[,] b)
        {
            var r = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j];
            return r;
        }

        static double[,] Inverse(double[,] m)
        {
            double det = m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                       - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                       + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
            var r = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    int i1 = (j + 1) % 3, i2 = (j + 2) % 3, j1 = (i + 1) % 3, j2 = (i + 2) % 3;
                    r[i, j] = (m[i1, j1] * m[i2, j2] - m[i1, j2] * m[i2, j1]) / det;
                }
            return r;
        }
    }

    public static class Formulas
    {
        /// <summary>
        /// xyY to XYZ; X and Z stay 0 when x, y or Y is 0.
        /// </summary>
        public static bool XZ(double x, double y, double Y, out double X, out double Z)
        {
            X = Z = 0;
            if (x != 0 && y != 0 && Y != 0)
            {
                X = x * Y / y;
                Z = (1 - x - y) * Y / y;
            }
            return true;
        }
    }
}
