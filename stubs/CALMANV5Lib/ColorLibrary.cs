// Plain stand-in for the ColorLibrary coclass of the maker's COM server, as CalWinCOM calls
// it. No device or colour engine is behind it: every member returns a plain default or does
// nothing. Loader is the licence check and always refuses.
namespace CALMANV5Lib
{
    public class ColorLibrary
    {
        public int Create() { return 0; }
        public void Destroy() { }

        public int ExecuteCVT(string mdffIn, string mdffOut, int flags) { return 0; }
        public int ExecuteCGT(string mdffIn, string mdffOut, int flags) { return 0; }
        public int SetCGTCommand(string command) { return 0; }
        public int GenerateMDFF(string csvPath, string mdffPath) { return 0; }
        public int GenerateMDFF_PQ(string csvPath, string mdffPath, string gamutMdff, int flags) { return 0; }

        public void SetValidateMDFF(short value) { }
        public void SetGamut(double[] white, double[] red, double[] green, double[] blue) { }
        public void SetMeterID(short value) { }
        public void SetGammaType(short value) { }
        public void SetGammaExponent(double value) { }
        public void SetBitDepth(short value) { }
        public void SetLuminance(double value) { }
        public void SetAdjustBlack(short value) { }
        public void SetBlackLevel(double value) { }
        public void SetMDFFDataRange(short value) { }
        public void SetSkipPQClipping(short value) { }
        public void SetSkipPeakPRGB(short value) { }
    }
}
