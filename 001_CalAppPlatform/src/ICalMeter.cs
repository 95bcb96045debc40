using System;
using System.ComponentModel;

namespace CalAppPlatform
{
    /// <summary>
    /// Primary interface to any meter type.
    /// NOTE: No constructor can be detailed within an interface, so please make sure to implement a
    /// constructor within all concrete classes that implement ICalMeter.
    /// </summary>
    public interface ICalMeter : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Meters that report false here are expected to be refused by the host before any reading
        /// is taken.
        /// </summary>
        bool IsLicensed { get; }
        bool IsConnected { get; }
        /// <summary>
        /// Holds the code of the last failed call; DoInit and the read methods return false and
        /// leave the detail here.
        /// </summary>
        int LastError { get; }
        string Name { get; }
        string SerialNumber { get; }
        string DeviceSerialNumber { get; }
        bool IsTristimulus { get; }
        //
        // Summary:
        //     Syncs intenral CCT or Gamut data from .cal file
        bool CalFile(string fname);
        bool IsSpectrometer { get; }
        int SpectrumIncrement { get; }
        int SpectrumBase { get; }
        int SpectrumSamples { get; }
        /// <summary>
        /// The sample index runs from SpectrumBase in steps of SpectrumIncrement for
        /// SpectrumSamples values, e.g. base 380, step 5 and 81 samples cover 380 to 780.
        /// </summary>
        double GetSpectrumIntensity(int spectrumInterval);


        /// <summary>
        /// Low light Support via Meter (only CA210 and CA310 as of 5.7.9.2)
        /// </summary>

        bool LowLightHandlerEnabled { get; set; } // Turns low light handler on or off using meter
        double LowLightExposureMode { get; set; } // manually set the meter exposure mode
        double LowLightTriggerLevel { get; set; } // manually set trigger level for standard exposure (meters > 1 sec integration) and kicking into low light mode
        double StandardExposure { get; set; } // manually set the standard exposure time (in ms)

        /// <summary>
        /// Changing this changes what X, Y and Z report, so values stored before and after a switch
        /// cannot be compared directly.
        /// </summary>
        MeterInternalLumaUnits Unit { get; set; } //sets released luma units internally to the meter -- most meters return base SI units (cd/m2)
        //metric driven
        bool HasButton { get; }
        int ButtonAction { get; set; }
        bool IsButtonPressed { get; } 
        bool HasPointer { get; }
        bool IsPointerOn { get; set; }
        //noise
        bool HasStatusLights { get; }
        bool UseStatusLight { get; set; }
        //
        // Summary:
        //     Indicates whether this device is a projector
        bool IsProjector { get; }
        //
        // Summary:
        //     Indicates whether this device is a projector screen
        bool IsScreen { get; }
        //
        // Summary:
        //     Indicates whether this device is a CRT (staring device)
        bool IsCRT { get; }
        //
        // Summary:
        //     Version number of initialization DLL, EXE, or similar
        string Version { get; }
        //
        // Summary:
        //     Version number of internals, i.e. DLL for EXE, otherwise the same as this.Version
        string Version2 { get; }
        //
        // Summary:
        //     Version serial numbers, calibration time 
        string Version3 { get; }
        //
        // Summary:
        //     Initializes the device.
        //
        // Parameters:
        //   now:
        //     Forces initialization (instead or skipping it if not crucial)
        //
        // Returns:
        //     If True, initialization was successful, otherwise device error occurred and more information
        //     can be retrived with LastError
        bool DoInit(bool now);
        /// <summary>
        /// When true, DoInit must succeed before ReadXYZ or ReadSpectrum return meaningful values.
        /// </summary>
        bool RequiresInit { get; }
        //
        // Summary:
        //     Minimum experation time for black calibrations for meters requiring stare initalization
        int BlackInitInteval { get; }
        //
        // Summary:
        //     Time until black calibration has expired for meters requiring stare initialization
        int RemainingBlackInit { get; }
        bool IsCalibrated { get; }
        string InitMessage { get; }
        /// <summary>
        /// Only meaningful when CanSync is true; the outcome is reported through IsSynced and
        /// SyncMessage.
        /// </summary>
        bool DoSync(bool now);
        bool CanSync { get; }
        bool IsSynced { get; }
        bool IsUserSync { get; }
        double RefreshRate { get; set; }
        string SyncMessage { get; }
        bool SetMeterMode(int meterMode);
        string GetModeName(int modeId);
        /// <summary>
        /// The three arrays are the rows of a correction matrix; type selects how the meter applies
        /// it.
        /// </summary>
        void SetMatrix(double[] XArray, double[] YArray, double[] ZArray, int type);
        void SetBodnerMatrices(double[] RGArray, double[] GBArray, double[] RBArray, double[] RB_SGArray, double[] BG_SGArray, double[] RG_SGArray);
        bool SetReferenceMeterID(int RefMeterID);
        MeterSyncModes MeterSyncMode { get; set; }
        /// <summary>
        /// Exposure time is passed through to the meter; on success the spectrum is read back with
        /// GetSpectrumIntensity.
        /// </summary>
        bool ReadSpectrum(int exposureTime);
        /// <summary>
        /// On success the result is exposed through X, Y and Z; on failure those keep their
        /// previous values and LastError is set.
        /// </summary>
        bool ReadXYZ(int exposureTime);
        //3DHDR support  - raw trigger meaurement of the XYZ value (happens independently of RT updates)
        bool TriggerXYZ(int exposureTime, int timeOutSeconds, double lastY);/*raw tigger of meter read - no smoothing*/

        /// <summary>
        /// YMin and YMax bound the luminance the meter can report in the current Unit.
        /// </summary>
        double YMin { get; }
        double YMax { get; }
        double X { get; }
        double Y { get; }
        double Z { get; }
        double IR1 { get; }
        double IR2 { get; }
        /// <summary>
        /// Each Ref and Target array holds one colour's reading for the reference and target meter;
        /// num is how many entries each array holds.
        /// </summary>
        bool UpdateCalibrationTableXYZIR(double[] RefWhite, double[] RefRed, double[] RefGreen, double[] RefBlue, double[] TargetWhite, double[] TargetRed, double[] TargetGreen, double[] TargetBlue, int num, string desc);
        bool UpdateCalibrationTableXYZ(double[] RefWhite, double[] RefRed, double[] RefGreen, double[] RefBlue, double[] TargetWhite, double[] TargetRed, double[] TargetGreen, double[] TargetBlue, int num, string desc);


    }
}
