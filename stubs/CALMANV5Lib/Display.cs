// Plain stand-in for the Display coclass of the maker's COM server, as CalWinCOM calls it.
// No display is behind it: every member returns a plain default or does nothing. Loader is the
// licence check and always refuses.
namespace CALMANV5Lib
{
    public class Display
    {
        public int Create(int displayID, string dll, string ip, int commPort, int socketPort) { return 0; }
        public void CancelConnect() { }
        public void Destroy() { }

        public string Name { get { return ""; } }
        public bool IsConnected { get { return false; } }
        public bool IsLicensed { get { return false; } }
        public bool RequiresActivation { get { return false; } }
        public int LicenseClient() { return 0; }
        public int LastError { get { return 0; } }
        public string SerialNumber { get { return ""; } }
        public string Status1 { get { return ""; } }
        public bool IsCalibrationModeDevice { get { return false; } }
        public bool IsFastUpdate { get { return false; } }
        public int RGB { get { return 0; } }
        public int Gamut { get { return 0; } }

        public double get_Value(string name) { return 0; }
        public int SetValue(string name, double value, bool updateNow) { return 0; }
        public string get_String(string name) { return ""; }
        public int SetString(string name, string value, bool updateNow) { return 0; }
        public double get_Native(string what, string key) { return 0; }
        public string get_List(string prefix) { return ""; }
        public int Reset(string prefixes) { return 0; }
        public int ApplyFile(string kind, string path) { return 0; }
        public int SetThreeDLutPoint(string name, double value) { return 0; }
        public int WriteThreeDLut() { return 0; }
        public int Save(string prefix, string path) { return 0; }
        public int Load(string prefix, string path) { return 0; }
    }

    public class DisplayClass : Display
    {
    }
}
