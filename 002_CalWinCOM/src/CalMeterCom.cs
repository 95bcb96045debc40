/*
 * Adapts a COM meter object to ICalMeter. Each member forwards to the device member of the same
 * name, integer status results become bool by comparing with 1, and integer modes are cast to
 * MeterInternalLumaUnits and MeterSyncModes. Settable properties write to the device first and
 * then raise PropertyChanged with the property name. The meter is created in the constructor and
 * released once by Dispose or the finalizer; because Dispose nulls myMeter, no member may be used
 * afterwards.
 */
using CalAppPlatform;
using System;
using System.ComponentModel;
using COM = CALMANV5Lib;

namespace CalWinCOM
{
    /// <summary>
    /// Wraps a COM Meter device object. The constructor throws HardwareCreationException with the
    /// device's error when the meter does not connect.
    /// </summary>
    public class CalMeterCom : ICalMeter
    {
        #region Class Fields and Properties

        /// <summary>
        /// Owned COM object, holding the live device from construction until Dispose sets it to
        /// null.
        /// </summary>
        private COM.Meter myMeter = null;

        /// <summary>
        /// Lets the release step run once even when the constructor's failure path, an explicit
        /// Dispose and the finalizer all reach it.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors

        /// <summary>
        /// Create takes the serial plus the type, DLL and key from the device info, and returns 1
        /// on success. Otherwise LastError is read before Dispose nulls the field, the COM object
        /// is released, and the code is carried by the exception.
        /// </summary>
        internal CalMeterCom(int meterSerial, IMeterDeviceInfo deviceInfo)
        {
            myMeter = new COM.MeterClass();
            if (myMeter.Create(meterSerial, deviceInfo.MeterTypeID, deviceInfo.Dll, deviceInfo.SerialKey) != 1)
            {
                int error = myMeter.LastError;
                Dispose();
                throw new HardwareCreationException(error);
            }
        }

        #endregion

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #region ICalMeter Members

        /// <summary>
        /// Plain pass-through reads with nothing cached, so each access is a COM call.
        /// </summary>
        public bool IsLicensed { get { return myMeter.IsLicensed; } }
        public bool IsConnected { get { return myMeter.IsConnected; } }
        public int LastError { get { return myMeter.LastError; } }
        public string Name { get { return myMeter.Name; } }
        public string SerialNumber { get { return myMeter.SerialNumber; } }
        public string DeviceSerialNumber { get { return myMeter.DeviceSerialNumber; } }
        public bool IsTristimulus { get { return myMeter.IsTristimulus; } }
        /// <summary>
        /// Loads a calibration file by name; 1 from the device means success.
        /// </summary>
        public bool CalFile(string fname) { return myMeter.CalFile(fname) == 1; }
        public bool IsSpectrometer { get { return myMeter.IsSpectrometer; } }
        public int SpectrumIncrement { get { return myMeter.SpectrumIncrement; } }
        public int SpectrumBase { get { return myMeter.SpectrumBase; } }
        public int SpectrumSamples { get { return myMeter.SpectrumSamples; } }
        public double GetSpectrumIntensity(int spectrumInterval) { return myMeter.get_SpectrumIntensity(spectrumInterval); }

        /// <summary>
        /// Setters like this one send the value to the device before notifying, so a handler
        /// reading the property back sees the device's value. The event fires whether or not the
        /// device kept it.
        /// </summary>
        public bool LowLightHandlerEnabled
        {
            get { return myMeter.LowLightHandlerEnabled; }
            set { myMeter.LowLightHandlerEnabled = value; NotifyPropertyChanged("LowLightHandlerEnabled"); }
        }

        public double LowLightExposureMode
        {
            get { return myMeter.LowLightExposureMode; }
            set { myMeter.LowLightExposureMode = value; NotifyPropertyChanged("LowLightExposureMode"); }
        }

        public double LowLightTriggerLevel
        {
            get { return myMeter.LowLightTriggerLevel; }
            set { myMeter.LowLightTriggerLevel = value; NotifyPropertyChanged("LowLightTriggerLevel"); }
        }

        public double StandardExposure
        {
            get { return myMeter.StandardExposure; }
            set { myMeter.StandardExposure = value; NotifyPropertyChanged("StandardExposure"); }
        }

        public MeterInternalLumaUnits Unit
        {
            // The int is cast without a range check, so a device value outside the enum still
            // comes back typed as MeterInternalLumaUnits.
            get { return (MeterInternalLumaUnits)myMeter.Unit; }
            set { myMeter.Unit = (int)value; NotifyPropertyChanged("Unit"); }
        }

        public bool HasButton { get { return myMeter.HasButton; } }

        public int ButtonAction
        {
            get { return myMeter.ButtonAction; }
            set { myMeter.ButtonAction = value; NotifyPropertyChanged("ButtonAction"); }
        }

        public bool IsButtonPressed { get { return myMeter.IsButtonPressed; } }
        public bool HasPointer { get { return myMeter.HasPointer; } }

        public bool IsPointerOn
        {
            get { return myMeter.IsPointerOn; }
            set { myMeter.IsPointerOn = value; NotifyPropertyChanged("IsPointerOn"); }
        }

        public bool HasStatusLights { get { return myMeter.HasStatusLights; } }

        public bool UseStatusLight
        {
            get { return myMeter.UseStatusLight; }
            set { myMeter.UseStatusLight = value; NotifyPropertyChanged("UseStatusLight"); }
        }

        public bool IsProjector { get { return myMeter.IsProjector; } }
        public bool IsScreen { get { return myMeter.IsScreen; } }
        public bool IsCRT { get { return myMeter.IsCRT; } }
        public string Version { get { return myMeter.Version; } }
        public string Version2 { get { return myMeter.Version2; } }
        public string Version3 { get { return myMeter.Version3; } }
        /// <summary>
        /// DoInit and DoSync return true only when the device reports 1; now is passed through
        /// unchanged.
        /// </summary>
        public bool DoInit(bool now) { return myMeter.DoInit(now) == 1; }
        public bool RequiresInit { get { return myMeter.RequiresInit; } }
        public int BlackInitInteval { get { return myMeter.BlackInitInteval; } }
        public int RemainingBlackInit { get { return myMeter.RemainingBlackInit; } }
        public bool IsCalibrated { get { return myMeter.IsCalibrated; } }
        public string InitMessage { get { return myMeter.InitMessage; } }
        public bool DoSync(bool now) { return myMeter.DoSync(now) == 1; }
        public bool CanSync { get { return myMeter.CanSync; } }
        public bool IsSynced { get { return myMeter.IsSynced; } }
        public bool IsUserSync { get { return myMeter.IsUserSync; } }

        public double RefreshRate
        {
            get { return myMeter.RefreshRate; }
            set { myMeter.RefreshRate = value; NotifyPropertyChanged("RefreshRate"); }
        }

        public string SyncMessage { get { return myMeter.SyncMessage; } }
        public bool SetMeterMode(int meterMode) { return myMeter.SetMeterMode(meterMode) == 1; }
        public string GetModeName(int modeId) { return myMeter.get_ModeName(modeId); }
        /// <summary>
        /// The arrays and type go straight to the device, with no length check made here.
        /// </summary>
        public void SetMatrix(double[] XArray, double[] YArray, double[] ZArray, int type) { myMeter.SetMatrix(XArray, YArray, ZArray, type); }

        public void SetBodnerMatrices(double[] RGArray, double[] GBArray, double[] RBArray, double[] RB_SGArray, double[] BG_SGArray, double[] RG_SGArray)
        {
            myMeter.SetBodnerMatrices(RGArray, GBArray, RBArray, RB_SGArray, BG_SGArray, RG_SGArray);
        }

        public bool SetReferenceMeterID(int RefMeterID) { return myMeter.SetReferenceMeterID(RefMeterID) == 1; }

        public MeterSyncModes MeterSyncMode
        {
            get { return (MeterSyncModes)myMeter.MeterSyncMode; }
            set { myMeter.MeterSyncMode = (int)value; NotifyPropertyChanged("MeterSyncMode"); }
        }

        public bool ReadSpectrum(int exposureTime) { return myMeter.ReadSpectrum(exposureTime) == 1; }

        /// <summary>
        /// A successful read updates X, Y and Z.
        /// </summary>
        public bool ReadXYZ(int exposureTime)
        {
            // PropertyChanged("Y") is raised only when the read returns 1, so after a failed read
            // listeners keep the last value.
            bool result = myMeter.ReadXYZ(exposureTime) == 1;
            if (result)
            {
                NotifyPropertyChanged("Y");
            }
            return result;
        }

        /// <summary>
        /// Unlike ReadXYZ, this raises no PropertyChanged.
        /// </summary>
        public bool TriggerXYZ(int exposureTime, int timeOutSeconds, double lastY) { return myMeter.TriggerXYZ(exposureTime, timeOutSeconds, lastY) == 1; }
        public double YMin { get { return myMeter.YMin; } }
        public double YMax { get { return myMeter.YMax; } }
        public double X { get { return myMeter.X; } }
        public double Y { get { return myMeter.Y; } }
        public double Z { get { return myMeter.Z; } }
        public double IR1 { get { return myMeter.IR1; } }
        public double IR2 { get { return myMeter.IR2; } }

        public bool UpdateCalibrationTableXYZIR(double[] RefWhite, double[] RefRed, double[] RefGreen, double[] RefBlue, double[] TargetWhite, double[] TargetRed, double[] TargetGreen, double[] TargetBlue, int num, string desc)
        {
            // Reference and target arrays, the count and the description go unchanged to the
            // device. The IR form differs from the XYZ form only in which device method receives
            // them.
            return myMeter.UpdateCalibrationTableXYZIR(RefWhite, RefRed, RefGreen, RefBlue, TargetWhite, TargetRed, TargetGreen, TargetBlue, num, desc) == 1;
        }

        public bool UpdateCalibrationTableXYZ(double[] RefWhite, double[] RefRed, double[] RefGreen, double[] RefBlue, double[] TargetWhite, double[] TargetRed, double[] TargetGreen, double[] TargetBlue, int num, string desc)
        {
            return myMeter.UpdateCalibrationTableXYZ(RefWhite, RefRed, RefGreen, RefBlue, TargetWhite, TargetRed, TargetGreen, TargetBlue, num, desc) == 1;
        }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// The whole release sits in a try, so a failing Destroy or COM release cannot throw out of
        /// Dispose or the finalizer. The field is nulled and the flag set either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (myMeter != null)
                    {
                        myMeter.Destroy();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(myMeter);
                    }
                }
                catch { /* suppress errors */ }
                myMeter = null;
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from
            // repeating the release.
            GC.SuppressFinalize(this);
        }

        ~CalMeterCom()
        {
            // Releases the COM meter when Dispose was never called.
            Dispose(false);
        }
        #endregion
    }
}
