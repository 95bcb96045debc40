// Plain stand-in for the Meter coclass of the maker's COM server, as CalWinCOM calls it.
// No meter is behind it: every member returns a plain default or does nothing. Loader is the
// licence check and always refuses.
namespace CALMANV5Lib
{
    public class Meter
    {
        public int Create(int meterSerial, int meterTypeID, string dll, string serialKey) { return 0; }
        public void CancelConnect() { }
        public void Destroy() { }

        public string InventoryUSB { get { return ""; } }
        public string get_InventoryManufacture(int manufacturerMask) { return ""; }
        public string get_InventoryManufacturePort(int manufacturerMask, int port) { return ""; }

        public bool IsLicensed { get { return false; } }
        public bool IsConnected { get { return false; } }
        public int LastError { get { return 0; } }
        public string Name { get { return ""; } }
        public string SerialNumber { get { return ""; } }
        public string DeviceSerialNumber { get { return ""; } }
        public bool IsTristimulus { get { return false; } }
        public int CalFile(string fileName) { return 0; }
        public bool IsSpectrometer { get { return false; } }
        public int SpectrumIncrement { get { return 0; } }
        public int SpectrumBase { get { return 0; } }
        public int SpectrumSamples { get { return 0; } }
        public double get_SpectrumIntensity(int interval) { return 0; }
        public bool LowLightHandlerEnabled { get { return false; } set { } }
        public double LowLightExposureMode { get { return 0; } set { } }
        public double LowLightTriggerLevel { get { return 0; } set { } }
        public double StandardExposure { get { return 0; } set { } }
        public int Unit { get { return 0; } set { } }
        public bool HasButton { get { return false; } }
        public int ButtonAction { get { return 0; } set { } }
        public bool IsButtonPressed { get { return false; } }
        public bool HasPointer { get { return false; } }
        public bool IsPointerOn { get { return false; } set { } }
        public bool HasStatusLights { get { return false; } }
        public bool UseStatusLight { get { return false; } set { } }
        public bool IsProjector { get { return false; } }
        public bool IsScreen { get { return false; } }
        public bool IsCRT { get { return false; } }
        public string Version { get { return ""; } }
        public string Version2 { get { return ""; } }
        public string Version3 { get { return ""; } }

        public int DoInit(bool now) { return 0; }
        public bool RequiresInit { get { return false; } }
        public int BlackInitInteval { get { return 0; } }
        public int RemainingBlackInit { get { return 0; } }
        public bool IsCalibrated { get { return false; } }
        public string InitMessage { get { return ""; } }
        public int DoSync(bool now) { return 0; }
        public bool CanSync { get { return false; } }
        public bool IsSynced { get { return false; } }
        public bool IsUserSync { get { return false; } }
        public double RefreshRate { get { return 0; } set { } }
        public string SyncMessage { get { return ""; } }
        public int MeterSyncMode { get { return 0; } set { } }

        public int SetMeterMode(int mode) { return 0; }
        public string get_ModeName(int modeId) { return ""; }
        public void SetMatrix(double[] xRow, double[] yRow, double[] zRow, int type) { }
        public void SetBodnerMatrices(double[] rg, double[] gb, double[] rb, double[] rbSG, double[] bgSG, double[] rgSG) { }
        public int SetReferenceMeterID(int refMeterID) { return 0; }

        public int ReadSpectrum(int exposureTime) { return 0; }
        public int ReadXYZ(int exposureTime) { return 0; }
        public int TriggerXYZ(int exposureTime, int timeOutSeconds, double lastY) { return 0; }

        public double YMin { get { return 0; } }
        public double YMax { get { return 0; } }
        public double X { get { return 0; } }
        public double Y { get { return 0; } }
        public double Z { get { return 0; } }
        public double IR1 { get { return 0; } }
        public double IR2 { get { return 0; } }

        public int UpdateCalibrationTableXYZIR(double[] refWhite, double[] refRed, double[] refGreen, double[] refBlue, double[] targetWhite, double[] targetRed, double[] targetGreen, double[] targetBlue, int num, string desc) { return 0; }
        public int UpdateCalibrationTableXYZ(double[] refWhite, double[] refRed, double[] refGreen, double[] refBlue, double[] targetWhite, double[] targetRed, double[] targetGreen, double[] targetBlue, int num, string desc) { return 0; }
    }

    public class MeterClass : Meter
    {
    }
}
