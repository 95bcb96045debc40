/*
 * Turns 3D LUT text files into LutInfo objects for the viewer, and converts tab-separated fraction
 * tables into that text form. TryParse3DL picks a reader by extension: .3dl is read directly, and
 * .3dx is first turned into a string through CalXML_Writer. It then has StreamToLUT fill a raw
 * table keyed by grid coordinates, rescales each entry into a ScaledNode, and builds a
 * PatternAdaptive3D spline from those nodes and the grid points. Every failure, from a bad number
 * to a short file, is caught and reported only as a false return. ConvertMS is independent of the
 * rest and only produces text; its caller writes it out.
 */
using Cal.CalIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Text;

namespace Util_LUT_ImageViewer
{
    public static class LUT_Parser
    {
        public static bool TryParse3DL(string filePath, out LutInfo parsedLUT)
        {
            // Set first so the out parameter holds a default LutInfo named "None" on every false
            // return.
            parsedLUT = new LutInfo();

            // Stays null until StreamToLUT reads a header. Any extension other than .3dl or .3dx
            // leaves it null, so points.ToArray below throws and the method returns false.
            List<ushort> points = null;
            // Largest single channel value across all rows, used only to choose the scale divisor.
            double maxVal = 0;
            var rawLUT = new Dictionary<ulong, RawNode>();

            try
            {
                FileInfo info = new FileInfo(filePath);

                if (string.Equals(info.Extension, ".3dl", StringComparison.OrdinalIgnoreCase))
                {
                    using (var fileStream = new StreamReader(filePath))
                        StreamToLUT(ref points, ref maxVal, rawLUT, fileStream);
                }
                else if (string.Equals(info.Extension, ".3dx", StringComparison.OrdinalIgnoreCase))
                {
                    var assemblyLoadLocation = info.FullName;
                    var serializedFile = CalAppPlatform.CalXML_Writer.GetXmlString(assemblyLoadLocation);

                    using (var fileStream = new StringReader(serializedFile))
                        StreamToLUT(ref points, ref maxVal, rawLUT, fileStream);
                }

                var scaledLUT = new List<ScaledNode>();
                // Raw values are taken as 12-bit unless the largest is exactly 1023, in which case
                // they are taken as 10-bit. A file whose peak is 1000 is still divided by 4095.
                // Example: raw 2047 under 4095 becomes about 49.99 in ScaledNode.
                double maxScaler = 4095.0;
                if (maxVal == 1023)
                    maxScaler = 1023;

                foreach (var kvpair in rawLUT)
                {
                    var scaledNode = new ScaledNode(kvpair.Key, kvpair.Value.Red, kvpair.Value.Green, kvpair.Value.Blue, maxScaler);
                    scaledLUT.Add(scaledNode);
                }

                // Gets the same header grid points that were used to build every node key.
                var cubeCalculator = CubeSplineFactory.GetSpline(CubeSplineType.PatternAdaptive3DSpline, scaledLUT, points.ToArray());
                var spline = new PatternAdaptive3D_Spline(cubeCalculator);

                parsedLUT = new LutInfo(Path.GetFileNameWithoutExtension(filePath), spline);
                return true;
            }
            catch (Exception e)
            {
                // Any exception ends here as false with no detail kept, including I/O,
                // number-format, missing-row and duplicate-key errors.
                return false;
            }
        }

        /// <summary>
        /// Requires consist 3DL format; capable with outputs from all instruments and BraroDex LUT app
        /// </summary>
        /// <exception cref="Exception"></exception>
        private static void StreamToLUT(ref List<ushort> points, ref double maxVal, Dictionary<ulong, RawNode> rawLUT, TextReader fileStream)
        {
            // Skips empty lines and lines starting with '#' until the first other line. That
            // line's space- or tab-separated tokens become the grid points, each parsed as a
            // ushort. Reaching the end of the stream first yields a null line and throws.
            while (points == null)
            {
                var firstline = fileStream.ReadLine();
                if (firstline.Length > 0 && firstline[0] != '#')
                {
                    points = new List<ushort>();
                    var parts = firstline.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var part in parts)
                    {
                        ushort v = ushort.Parse(part);
                        points.Add(v);
                    }
                }
            }

            // Reads exactly N cubed rows for N grid points, with the innermost loop's coordinate
            // changing fastest. For example, header 0 512 1023 means 27 rows, and the second row
            // is keyed (0, 0, 512). A blank or comment line among the rows fails to parse, and a
            // file with too few rows throws once ReadLine returns null.
            for (int i = 0; i < points.Count; i++)
            {
                var p1 = points[i];

                for (int j = 0; j < points.Count; j++)
                {
                    var p2 = points[j];

                    for (int k = 0; k < points.Count; k++)
                    {
                        var p3 = points[k];

                        var dataString = fileStream.ReadLine();
                        var key = ColorspacePublic.EncodeRGB_Index(p1, p2, p3);

                        // Splits on any whitespace run after trimming. Only the first three tokens
                        // are read, each must be an integer, and extra columns are ignored.
                        var rgb = System.Text.RegularExpressions.Regex.Split(dataString.Trim(), @"\s+");
                        var rawNode = new RawNode();
                        rawNode.Red = int.Parse(rgb[0]);
                        rawNode.Green = int.Parse(rgb[1]);
                        rawNode.Blue = int.Parse(rgb[2]);

                        maxVal = Math.Max(maxVal, Math.Max(rawNode.Red, Math.Max(rawNode.Green, rawNode.Blue)));
                        // Add throws on a repeated key, so a header listing the same grid value
                        // twice makes the whole parse fail.
                        rawLUT.Add(key, rawNode);
                    }
                }
            }
        }

        /// <summary>
        /// Reads columns 3 to 5 (zero-based) of each non-comment line as fractions and scales them
        /// to 0..4095. Math.Round rounds halves to even, so 0.5 gives 2047.5, which becomes 2048.
        /// The rows are taken as a full cube, and a header line of evenly spaced 10-bit grid points
        /// is put first, so TryParse3DL can read the output back.
        /// </summary>
        public static bool ConvertMS(string filePath, out string file3DL)
        {
            file3DL = "";
            StringBuilder builder = new StringBuilder();
            int rows = 0;

            try
            {
                using (var fileStream = new StreamReader(filePath))
                    while (!fileStream.EndOfStream)
                    {
                        var dataString = fileStream.ReadLine();

                        if (dataString.Length > 0 && dataString[0] != '#')
                        {
                            // Splits on tabs only, so a line needs at least six tab-separated
                            // fields. Values are parsed with the current culture's number format.
                            var parts = dataString.Split(new char[] { '\t'});
                            double rVal = double.Parse(parts[3]);
                            double gVal = double.Parse(parts[4]);
                            double bVal = double.Parse(parts[5]);

                            int rVal2 = (int)Math.Round(rVal * 4095);
                            int gVal2 = (int)Math.Round(gVal * 4095);
                            int bVal2 = (int)Math.Round(bVal * 4095);

                            builder.AppendLine($"{rVal2} {gVal2} {bVal2}");
                            rows++;
                        }
                    }

                // Takes the row count as a cube. For example, 4913 rows gives 17, and the header
                // becomes 0 64 128 ... 1023, since round(1 * 1023 / 16) = round(63.94) = 64. No
                // data rows gives an empty header line.
                int gridSize = (int)Math.Round(Math.Pow(rows, 1.0 / 3));
                builder.Insert(0, string.Join(" ", Enumerable.Range(0, gridSize).Select(i => (int)Math.Round(i * 1023.0 / (gridSize - 1)))) + Environment.NewLine);
                file3DL = builder.ToString();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Holds one row's three unscaled integer outputs as doubles until TryParse3DL knows the
        /// divisor.
        /// </summary>
        private class RawNode
        {
            public double Red;
            public double Green;
            public double Blue;

            public RawNode()
            {
            }
        }

        /// <summary>
        /// One spline node. Its grid coordinates come back out of the key through DecodeIndexRGB,
        /// and each output is stored as a percentage of maxScaler.
        /// </summary>
        private class ScaledNode : I3D_LUT_Point
        {
            public ScaledNode(ulong csIndex, double redVal, double greenVal, double blueVal, double maxScaler)
            {
                LutspaceIndex = csIndex;
                ushort r, g, b;
                ColorspacePublic.DecodeIndexRGB(csIndex, out r, out g, out b);

                RedIndex = r;
                GreenIndex = g;
                BlueIndex = b;

                RedValue = redVal / maxScaler * 100;
                GreenValue = greenVal / maxScaler * 100;
                BlueValue = blueVal / maxScaler * 100;
            }

            public ulong LutspaceIndex { get; private set; }

            public ushort RedIndex { get; private set; }
            public ushort GreenIndex { get; private set; }
            public ushort BlueIndex { get; private set; }

            public double RedValue { get; private set; }
            public double GreenValue { get; private set; }
            public double BlueValue { get; private set; }

            /// <summary>
            /// Double views of the same grid coordinates, as the I3D_LUT_Point interface requires.
            /// </summary>
            public double RedIndexDouble { get { return RedIndex; } }
            public double GreenIndexDouble { get { return GreenIndex; } }
            public double BlueIndexDouble { get { return BlueIndex; } }
        }
    }
}
