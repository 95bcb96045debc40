// Stand-in for the maker's Cal.CalIO 3D LUT library (not served): the members that
// Util_LUT_ImageViewer's LUT_Parser and LutInfo call. A 3D LUT is held on its grid and evaluated by trilinear interpolation.
using System;
using System.Collections.Generic;

namespace Cal.CalIO
{
    /// <summary>
    /// One node of a 3D LUT: grid coordinates (the header's point values) and outputs in percent.
    /// </summary>
    public interface I3D_LUT_Point
    {
        ulong LutspaceIndex { get; }
        ushort RedIndex { get; }
        ushort GreenIndex { get; }
        ushort BlueIndex { get; }
        double RedValue { get; }
        double GreenValue { get; }
        double BlueValue { get; }
        double RedIndexDouble { get; }
        double GreenIndexDouble { get; }
        double BlueIndexDouble { get; }
    }

    public enum CubeSplineType { PatternAdaptive3DSpline }

    public static class ColorspacePublic
    {
        /// <summary>
        /// Packs three 16-bit channels into one key: red in bits 32-47, green 16-31, blue 0-15.
        /// </summary>
        public static ulong EncodeRGB_Index(ushort red, ushort green, ushort blue)
        {
            return ((ulong)red << 32) | ((ulong)green << 16) | blue;
        }

        public static void DecodeIndexRGB(ulong index, out ushort red, out ushort green, out ushort blue)
        {
            red = (ushort)(index >> 32);
            green = (ushort)(index >> 16);
            blue = (ushort)index;
        }
    }

    /// <summary>
    /// The nodes of a 3D LUT on a grid whose axes all use the same point values.
    /// </summary>
    public class CubeSpline
    {
        readonly double[] grid;
        readonly double[,,][] nodes;

        internal CubeSpline(IEnumerable<I3D_LUT_Point> points, ushort[] gridPoints)
        {
            grid = Array.ConvertAll(gridPoints, p => (double)p);
            int n = grid.Length;
            nodes = new double[n, n, n][];
            foreach (var p in points)
                nodes[Array.IndexOf(gridPoints, p.RedIndex), Array.IndexOf(gridPoints, p.GreenIndex), Array.IndexOf(gridPoints, p.BlueIndex)]
                    = new[] { p.RedValue, p.GreenValue, p.BlueValue };
            foreach (var node in nodes)
                if (node == null)
                    throw new ArgumentException("The points do not fill the grid.");
        }

        /// <summary>
        /// Input and output in percent; input 100 is the last grid point.
        /// </summary>
        public double[] Evaluate(double red, double green, double blue)
        {
            Locate(red, out int r, out double tr);
            Locate(green, out int g, out double tg);
            Locate(blue, out int b, out double tb);
            var result = new double[3];
            for (int c = 0; c < 3; c++)
            {
                double c00 = Lerp(nodes[r, g, b][c], nodes[r + 1, g, b][c], tr);
                double c10 = Lerp(nodes[r, g + 1, b][c], nodes[r + 1, g + 1, b][c], tr);
                double c01 = Lerp(nodes[r, g, b + 1][c], nodes[r + 1, g, b + 1][c], tr);
                double c11 = Lerp(nodes[r, g + 1, b + 1][c], nodes[r + 1, g + 1, b + 1][c], tr);
                result[c] = Lerp(Lerp(c00, c10, tg), Lerp(c01, c11, tg), tb);
            }
            return result;
        }

        void Locate(double percent, out int cell, out double t)
        {
            double v = Math.Max(grid[0], Math.Min(grid[grid.Length - 1], percent / 100 * grid[grid.Length - 1]));
            cell = 0;
            while (cell < grid.Length - 2 && v > grid[cell + 1])
                cell++;
            t = (v - grid[cell]) / (grid[cell + 1] - grid[cell]);
        }

        static double Lerp(double a, double b, double t) { return a + (b - a) * t; }
    }

    public static class CubeSplineFactory
    {
        public static CubeSpline GetSpline(CubeSplineType type, IEnumerable<I3D_LUT_Point> points, ushort[] gridPoints)
        {
            return new CubeSpline(points, gridPoints);
        }
    }

    /// <summary>
    /// A 3D LUT over percent RGB; the parameterless one is the identity (no LUT).
    /// </summary>
    public class PatternAdaptive3D_Spline
    {
        readonly CubeSpline cube;

        public PatternAdaptive3D_Spline() { }

        public PatternAdaptive3D_Spline(CubeSpline cube) { this.cube = cube; }

        public double[] Evaluate(double red, double green, double blue)
        {
            return cube == null ? new[] { red, green, blue } : cube.Evaluate(red, green, blue);
        }
    }
}
