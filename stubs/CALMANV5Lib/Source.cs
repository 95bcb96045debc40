// Plain stand-in for the Source coclass of the maker's COM server, as CalWinCOM calls it.
// No pattern generator is behind it: every member returns a plain default or does nothing.
// Loader is the licence check and always refuses.
namespace CALMANV5Lib
{
    public class Source
    {
        public int Create(int hardwareID, string sourceKey, string dll, string path, int commPort, string ip, int socketPort) { return 0; }
        public void CancelConnect() { }
        public void Destroy() { }

        public string Name { get { return ""; } }
        public int SourceID { get { return 0; } }
        public string Version { get { return ""; } }
        public bool IsLicensed { get { return false; } }
        public int Error { get { return 0; } }
        public int Bits { get { return 0; } }
        public bool IsConnected { get { return false; } }
        public bool IsRGB { get { return false; } }
        public bool IsPercent { get { return false; } }
        public bool IsAutomated { get { return false; } }
        public bool IsMessage { get { return false; } }
        public bool IsFullscreen { get { return false; } }
        public string Patterns { get { return ""; } }
        public string Message { get { return ""; } }

        public void SetDelay(double delay) { }
        public void SetRange(bool video) { }
        public void EnableFullScreen(bool mode) { }
        public int CommandRGB(int red, int green, int blue, bool isTenBit, int windowSize) { return 0; }
        public int CommandV4(string command, int level, bool isTenBit) { return 0; }
        public int ANSI_Command(int cols, int rows, bool isInverse) { return 0; }
        public int ReSync() { return 0; }
        public int SetDVDPlayer(int playerID) { return 0; }
        public int SetColorspace(string bytesAsString, string name) { return 0; }
        public int SetControlString(string key, string value, bool updateNow) { return 0; }
        public string GetControlString(string key) { return ""; }
        public string GetControlList(string key) { return ""; }
    }

    public class SourceClass : Source
    {
    }
}
