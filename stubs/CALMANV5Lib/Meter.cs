// Stand-in for the Meter coclass of the CALMANV5Lib COM server and its attached colour meter.
// The simulated meter is a tristimulus colorimeter on USB that measures the stand-in screen
// (the last patch the stand-in source drew), through the correction matrix set on it.
using System;

namespace CALMANV5Lib
{
    public class Meter
    {
        private readonly double[,] matrix = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
        private int meterMode;

        /// <summary>Name the simulated meter reports in the inventories.</summary>
        public const string DeviceName = "Stand-in colorimeter";

        public int Create(int meterSerial, int meterTypeID, string dll, string serialKey)
        {
            SerialNumber = meterSerial.ToString();
            IsConnected = true;
            LastError = 0;
            return 1;
        }

        public void CancelConnect() { LastError = 1; }
        public void Destroy() { IsConnected = false; }

        public string InventoryUSB { get { return DeviceName; } }
        /// <summary>The simulated meter is on USB, so a serial inventory finds nothing.</summary>
        public string get_InventoryManufacture(int manufacturerMask) { return ""; }
        public string get_InventoryManufacturePort(int manufacturerMask, int port) { return ""; }

        public bool IsLicensed { get { return false; } }
        public bool IsConnected { get; private set; }
        public int LastError { get; private set; }
        public string Name { get { return DeviceName; } }
        public string SerialNumber { get; private set; }
        public string DeviceSerialNumber { get { return SerialNumber; } }
        public bool IsTristimulus { get { return true; } }
        public int CalFile(string fileName) { return System.IO.File.Exists(fileName) ? 1 : 0; }
        public bool IsSpectrometer { get { return false; } }
        public int SpectrumIncrement { get { return 0; } }
        public int SpectrumBase { get { return 0; } }
        public int SpectrumSamples { get { return 0; } }
        public double get_SpectrumIntensity(int interval) { return 0; }
        public bool LowLightHandlerEnabled { get; set; }
        public double LowLightExposureMode { get; set; }
        public double LowLightTriggerLevel { get; set; }
        public double StandardExposure { get; set; }
        public int Unit { get; set; }
        public bool HasButton { get { return false; } }
        public int ButtonAction { get; set; }
        public bool IsButtonPressed { get { return false; } }
        public bool HasPointer { get { return false; } }
        public bool IsPointerOn { get; set; }
        public bool HasStatusLights { get { return false; } }
        public bool UseStatusLight { get; set; }
        public bool IsProjector { get { return false; } }
        public bool IsScreen { get { return false; } }
        public bool IsCRT { get { return false; } }
        public string Version { get { return "1.0"; } }
        public string Version2 { get { return "1.0"; } }
        public string Version3 { get { return SerialNumber; } }

        public int DoInit(bool now) { return IsConnected ? 1 : 0; }
        public bool RequiresInit { get { return false; } }
        public int BlackInitInteval { get { return 0; } }
        public int RemainingBlackInit { get { return 0; } }
        public bool IsCalibrated { get { return IsConnected; } }
        public string InitMessage { get { return ""; } }
        public int DoSync(bool now) { return 0; }
        public bool CanSync { get { return false; } }
        public bool IsSynced { get { return false; } }
        public bool IsUserSync { get { return false; } }
        public double RefreshRate { get; set; }
        public string SyncMessage { get { return ""; } }
        public int MeterSyncMode { get; set; }

        public int SetMeterMode(int mode) { meterMode = mode; return 1; }
        public string get_ModeName(int modeId) { return "Mode " + modeId; }

        /// <summary>Type 0 sets the correction matrix; its rows give X, Y and Z.</summary>
        public void SetMatrix(double[] xRow, double[] yRow, double[] zRow, int type)
        {
            double[][] rows = { xRow, yRow, zRow };
            for (int row = 0; row < 3; row++)
                for (int col = 0; col < 3; col++)
                    matrix[row, col] = rows[row][col];
        }

        public void SetBodnerMatrices(double[] rg, double[] gb, double[] rb, double[] rbSG, double[] bgSG, double[] rgSG) { }
        public int SetReferenceMeterID(int refMeterID) { return 1; }

        public int ReadSpectrum(int exposureTime) { return 0; }

        public int ReadXYZ(int exposureTime)
        {
            if (!IsConnected)
            {
                LastError = 2;
                return 0;
            }
            Screen.GetXYZ(out double x, out double y, out double z);
            X = matrix[0, 0] * x + matrix[0, 1] * y + matrix[0, 2] * z;
            Y = matrix[1, 0] * x + matrix[1, 1] * y + matrix[1, 2] * z;
            Z = matrix[2, 0] * x + matrix[2, 1] * y + matrix[2, 2] * z;
            return 1;
        }

        public int TriggerXYZ(int exposureTime, int timeOutSeconds, double lastY) { return ReadXYZ(exposureTime); }

        /// <summary>Measuring range of the simulated meter in cd/m2.</summary>
        public double YMin { get { return 0.001; } }
        public double YMax { get { return 1000.0; } }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public double IR1 { get { return 0; } }
        public double IR2 { get { return 0; } }

        public int UpdateCalibrationTableXYZIR(double[] refWhite, double[] refRed, double[] refGreen, double[] refBlue, double[] targetWhite, double[] targetRed, double[] targetGreen, double[] targetBlue, int num, string desc) { return 0; }
        public int UpdateCalibrationTableXYZ(double[] refWhite, double[] refRed, double[] refGreen, double[] refBlue, double[] targetWhite, double[] targetRed, double[] targetGreen, double[] targetBlue, int num, string desc) { return 0; }
    }

    public class MeterClass : Meter
    {
    }
}
