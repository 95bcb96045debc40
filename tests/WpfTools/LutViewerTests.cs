/*
 * Writes small lookup tables to the temp folder and checks what LUT_Parser builds from them. A
 * .3dl file becomes a LutInfo whose ImageLUT evaluates percentage inputs with interpolation
 * between nodes. A tab-separated measurement table converts to .3dl text, and an incomplete file
 * is refused.
 */
using System.Collections.Generic;
using System.IO;
using Util_LUT_ImageViewer;
using Xunit;

namespace Tests.WpfTools
{
    public class LutViewerTests
    {
        // A 3-point .3dl whose output is the inverted input with red and blue swapped (12-bit).
        static string WriteInvertingLut()
        {
            // Node inputs are 0, 512 and 1023 on the header line; each output is 12-bit, 4095 - 4
            // * input, with red taken from blue and blue from red.
            var grid = new[] { 0, 512, 1023 };
            var lines = new List<string> { "# inverting LUT", "0 512 1023" };
            foreach (var r in grid) foreach (var g in grid) foreach (var b in grid)
                lines.Add($"{4095 - b * 4} {4095 - g * 4} {4095 - r * 4}");
            string path = Path.Combine(Path.GetTempPath(), "wpftools_inv.3dl");
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void Parses3dlIntoLutThatInterpolatesBetweenNodes()
        {
            Assert.True(LUT_Parser.TryParse3DL(WriteInvertingLut(), out LutInfo lut));
            // Name is the file name without its extension.
            Assert.Equal("wpftools_inv", lut.Name);
            // Inputs are percentages: blue 50% is 511.5 on the 0-1023 grid, so red out is (4095 -
            // 2046) / 40.95, about 50.04; green 0% gives 4095, read as 100; red 100% gives 3, read
            // as 3/40.95.
            double[] rgb = lut.ImageLUT.Evaluate(100, 0, 50);
            Assert.Equal((4095 - 511.5 * 4) / 40.95, rgb[0], 6);
            Assert.Equal(100, rgb[1], 6);
            Assert.Equal(3 / 40.95, rgb[2], 6);
        }

        [Fact]
        public void ConvertedMeasurementTableReadsBack()
        {
            var lines = new List<string> { "# r\tg\tb\tR\tG\tB" };
            foreach (var r in new[] { 0, 1 }) foreach (var g in new[] { 0, 1 }) foreach (var b in new[] { 0, 1 })
                lines.Add($"{r}\t{g}\t{b}\t{0.1 + 0.8 * r}\t{0.2 + 0.5 * g}\t{0.9 - 0.8 * b}");
            string table = Path.Combine(Path.GetTempPath(), "wpftools_meas.txt");
            File.WriteAllLines(table, lines);

            Assert.True(LUT_Parser.ConvertMS(table, out string text));
            File.WriteAllText(table + ".3dl", text);
            Assert.True(LUT_Parser.TryParse3DL(table + ".3dl", out LutInfo lut));
            Assert.Equal(new[] { 90.0, 20.0, 10.0 }, lut.ImageLUT.Evaluate(100, 0, 100), new RoundedComparer());
        }

        [Fact]
        public void TenBitLutIsScaledBy1023()
        {
            // With a top node of 1023 and outputs no higher, values scale by 1023, so 1023 reads
            // as 100 and an input of 50 interpolates to 50.
            var lines = new List<string> { "0 1023" };
            foreach (var r in new[] { 0, 1023 }) foreach (var g in new[] { 0, 1023 }) foreach (var b in new[] { 0, 1023 })
                lines.Add($"{r} {g} {b}");
            string path = Path.Combine(Path.GetTempPath(), "wpftools_10bit.3dl");
            File.WriteAllLines(path, lines);

            Assert.True(LUT_Parser.TryParse3DL(path, out LutInfo lut));
            Assert.Equal(new[] { 100.0, 50.0, 0.0 }, lut.ImageLUT.Evaluate(100, 50, 0), new RoundedComparer());
        }

        [Fact]
        public void IncompleteLutIsRefusedAndLeavesNone()
        {
            string path = Path.Combine(Path.GetTempPath(), "wpftools_short.3dl");
            // Two entries where a 2-point grid needs eight, so parsing fails and the out LutInfo
            // is named None.
            File.WriteAllLines(path, new[] { "0 1023", "0 0 0", "0 0 4095" });

            Assert.False(LUT_Parser.TryParse3DL(path, out LutInfo lut));
            Assert.Equal("None", lut.Name);
        }

        class RoundedComparer : IEqualityComparer<double>
        {
            /// <summary>
            /// Values within 0.05 count as equal; a constant hash keeps any two such values
            /// consistent with Equals.
            /// </summary>
            public bool Equals(double a, double b) { return System.Math.Abs(a - b) < 0.05; }
            public int GetHashCode(double d) { return 0; }
        }
    }
}
