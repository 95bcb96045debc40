// Stand-in for the ColorLibrary coclass of the CALMANV5Lib COM server (the maker's colour
// engine). It keeps the settings it is given; its transforms are the identity, so each
// operation copies its input file to its output file and fails when the input is missing.
using System.Collections.Generic;
using System.IO;

namespace CALMANV5Lib
{
    public class ColorLibrary
    {
        private bool created;
        public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();

        public int Create() { created = true; return 1; }
        public void Destroy() { created = false; }

        private int Transform(string input, string output)
        {
            if (!created || !File.Exists(input))
            {
                return 0;
            }
            File.Copy(input, output, true);
            return 1;
        }

        public int ExecuteCVT(string mdffIn, string mdffOut, int flags) { return Transform(mdffIn, mdffOut); }
        public int ExecuteCGT(string mdffIn, string mdffOut, int flags) { return Transform(mdffIn, mdffOut); }
        public int SetCGTCommand(string command) { Settings["CGTCommand"] = command; return created ? 1 : 0; }
        public int GenerateMDFF(string csvPath, string mdffPath) { return Transform(csvPath, mdffPath); }
        public int GenerateMDFF_PQ(string csvPath, string mdffPath, string gamutMdff, int flags) { return Transform(csvPath, mdffPath); }

        public void SetValidateMDFF(short value) { Settings["ValidateMDFF"] = value; }
        public void SetGamut(double[] white, double[] red, double[] green, double[] blue) { Settings["Gamut"] = new[] { white, red, green, blue }; }
        public void SetMeterID(short value) { Settings["MeterID"] = value; }
        public void SetGammaType(short value) { Settings["GammaType"] = value; }
        public void SetGammaExponent(double value) { Settings["GammaExponent"] = value; }
        public void SetBitDepth(short value) { Settings["BitDepth"] = value; }
        public void SetLuminance(double value) { Settings["Luminance"] = value; }
        public void SetAdjustBlack(short value) { Settings["AdjustBlack"] = value; }
        public void SetBlackLevel(double value) { Settings["BlackLevel"] = value; }
        public void SetMDFFDataRange(short value) { Settings["MDFFDataRange"] = value; }
        public void SetSkipPQClipping(short value) { Settings["SkipPQClipping"] = value; }
        public void SetSkipPeakPRGB(short value) { Settings["SkipPeakPRGB"] = value; }
    }
}
