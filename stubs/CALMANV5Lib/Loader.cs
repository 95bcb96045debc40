// Plain stand-in for the Loader coclass of the maker's COM server, as CalWinCOM calls it.
// No device is behind it. Loader is the licence check and always refuses: LoadV4 never succeeds,
// no licence is ever added or reported, and every other call returns a plain default.
namespace CALMANV5Lib
{
    public class Loader
    {
        public void SetRuntime(uint secondsSince2000) { }

        /// <summary>
        /// Always -1: no licence could be loaded.
        /// </summary>
        public int LoadV4(string path, string user) { return -1; }

        public uint get_StartCounter(out string timestamp) { timestamp = ""; return 0; }
        public uint get_EndCounter(out string timestamp) { timestamp = ""; return 0; }
        public uint get_ReportCounter(out string timestamp) { timestamp = ""; return 0; }
        public void StartCounterInc() { }
        public void EndCounterInc() { }
        public void ReportCounterInc() { }

        public int EncryptCryptoObject(string pass, string signature, string key, out uint length) { length = 0; return 0; }
        public int DecryptCryptoObject(string pass, string signature, string key, out uint length) { length = 0; return 0; }
        public int SetCryptoObject(string mapName, uint length) { return 0; }
        public int GetCryptoObject(string mapName, uint length) { return 0; }

        public string ReadFeatures(string catFilePath) { return ""; }

        public int LicenseAdd(string license, string serialNumber) { return 0; }
        public string get_LicenseEnum(string serialNumber) { return ""; }
        public string get_LicenseInformation(string serialNumber) { return ""; }
        public string get_LicenseLicenses(string serialNumber) { return ""; }
        public void LicenseErase(string serialNumber) { }
        public string LicenseDevices { get { return ""; } }
        public string ClientLicenses { get { return ""; } }

        public int LogLevel { get { return 0; } }
        public int SetLogLevel(int level) { return 0; }
        public void WriteLog(string device, string message) { }
        public void WriteLogError(string device, string message) { }
        public void SetLogPath(string path) { }

        public string Version { get { return "0.0.0.0"; } }
        public string SerialPortsEx { get { return ""; } }
        public int SerialPorts { get { return 0; } }
    }

    public class LoaderClass : Loader
    {
    }
}
