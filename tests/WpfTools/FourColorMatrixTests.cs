using Cal.CalIO;
using Xunit;

namespace Tests.WpfTools
{
    public class FourColorMatrixTests
    {
        class Reading : IXYZ
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }

            // As the tool's xyY control does: x, y, Y typed in, X and Z from Formulas.XZ.
            public static Reading FromxyY(double x, double y, double Y)
            {
                Formulas.XZ(x, y, Y, out double X, out double Z);
                return new Reading { X = X, Y = Y, Z = Z };
            }

            public Reading Times(double[,] m)
            {
                return new Reading
                {
                    X = m[0, 0] * X + m[0, 1] * Y + m[0, 2] * Z,
                    Y = m[1, 0] * X + m[1, 1] * Y + m[1, 2] * Z,
                    Z = m[2, 0] * X + m[2, 1] * Y + m[2, 2] * Z,
                };
            }
        }

        [Fact]
        public void MatrixMapsReferenceReadingsOntoTargets()
        {
            var a = new double[,] { { 1.05, 0.02, -0.01 }, { 0.03, 0.97, 0.01 }, { -0.02, 0.04, 1.10 } };
            var reference = new[] { Reading.FromxyY(0.3127, 0.3290, 100), Reading.FromxyY(0.64, 0.33, 21.3),
                                    Reading.FromxyY(0.30, 0.60, 71.5), Reading.FromxyY(0.15, 0.06, 7.2) };
            var target = new Reading[4];
            for (int i = 0; i < 4; i++)
                target[i] = reference[i].Times(a);

            var profile = FourColorMatrix.CalculateMatrix(reference[0], reference[1], reference[2], reference[3],
                                                          target[0], target[1], target[2], target[3]);

            var m = new double[3, 3];
            foreach (var row in profile.Rows)
            {
                m[(int)row.I, 0] = row.X;
                m[(int)row.I, 1] = row.Y;
                m[(int)row.I, 2] = row.Z;
            }
            for (int i = 0; i < 4; i++)
            {
                var mapped = reference[i].Times(m);
                Assert.Equal(target[i].X, mapped.X, 6);
                Assert.Equal(target[i].Y, mapped.Y, 6);
                Assert.Equal(target[i].Z, mapped.Z, 6);
            }
        }
    }
}
