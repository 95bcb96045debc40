using System;
using System.ComponentModel;

namespace CalAppPlatform
{
    /// <summary>
    /// Generic control interface defition for items that will be placed inside the user interface
    /// </summary>
    public interface ICalDisplay : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the display to display in ui
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Returns true if display is connected
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Returns true if plugin is licened
        /// </summary>
        bool IsLicensed { get;}

        /// <summary>
        /// Returns true if the plugin needs to be licensed
        /// </summary>
        bool RequiresActivation { get;}

        /// <summary>
        /// Read and written by the host; this interface does not say which range it selects.
        /// </summary>
        bool IsVideoRange { get; set; }

        /// <summary>
        /// Returns true if calibration mode is supported on this device
        /// </summary>
        bool IsCalibrationModeDevice { get; }
        /// <summary>
        /// {get|set} Returns true if calibration mode is on
        /// </summary>
        bool CalibrationMode { get; set; }

        /// <summary>
        /// Returns true if the device supports sending control updates in real time
        /// </summary>
        bool IsFastUpdate { get; }

        /// <summary>
        /// List of presets that we serialized in option files
        /// </summary>
        string[] ActiveDataPoints { get;}

        /// <summary>
        /// List of 3D cube points that we serialized in option files
        /// </summary>
        string[] ActiveCubeDataPoints { get;}

        /// <summary>
        /// {get|set} deprecated - do not use
        /// </summary>
        int MemoryID { get; set; }

        /// <summary>
        /// {get} Returns a string with a RGB slot list of the selected RGB channels
        /// </summary>
        string GetActiveMemories { get;}

        /// <summary>
        /// {get} device status
        /// </summary>
        string Status1 { get;}

        /// <summary>
        /// {get} device IP address
        /// </summary>
        string IPAddress { get;}

        /// <summary>
        /// {get} device connection method
        /// </summary>
        string CommPort { get;}
        
        /// <summary>
        /// {get} last error returned from the above API
        /// </summary>
        int LastError { get;}

        /// <summary>
        /// {get} get type of RGB controls exposed by the API
        /// </summary>
        Grayscale_ControlType RGB { get;}

        /// <summary>
        /// {get} Type of Gamut (CMS) controls support
        /// </summary>
        CMS_ControlPoints Gamut { get;}

        /// <summary>
        /// Exposed as a string, so any formatting is up to the implementation.
        /// </summary>
        string Luminance { get; }

        /// <summary>
        /// Device serial number reported by the implementation.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// This will place the plugin into licensed mode (not always required - see {RequiresActivation} above.
        /// </summary>
        bool LicenseClient();

        /// <summary>
        /// Apply a raw CVT file [deprecated]
        /// </summary>
        bool CVT_File(string path);

        /// <summary>
        /// Apply a raw CGT file [deprecated]
        /// </summary>
        bool CGT_File(string path);
        /// <summary>
        /// These CGT variants each take a file path, like CGT_File.
        /// </summary>
        bool CGT_Post(string path);
        bool CGT_PreMatrixPost(string path);
        bool CGT_ICC(string path);
        bool CGT_Lut(string path);
        bool CGT_Matrix(string path);
        /// <summary>
        /// Settable flag whose meaning is left to the implementation.
        /// </summary>
        bool CGT { get; set; }
        
        /// <summary>
        /// Reset all display FAST. Does not trigger complete reset and may leave unwanted LUT or ICC data residual.
        /// </summary>
        bool ResetAll();

        /// <summary>
        /// Reset all the display 1D RGB LUTs 
        /// </summary>
        bool Reset1DLUT();

        /// <summary>
        /// Reset the display 3D LUT to "identity" 
        /// </summary>
        bool Reset3DLUT();

        /// <summary>
        /// Reset the CMS control points to identity.
        /// </summary>
        bool ResetCMS();
        
        /// <summary>
        /// Reset the DDC controls to their defaults
        /// </summary>
        bool ResetDDC();
        
        /// <summary>
        /// Reset (remove the currently applied) ICC profile from the display
        /// </summary>
        bool ResetICC();

        /// <summary>
        /// This resets the 1D LUT and CMS control points to identity.  It might result in slow resets on LCD displays.
        /// </summary>
        bool ResetWall();

        /// <summary>
        /// Place logo overlay on display
        /// </summary>
        void SetLogo(bool bSet);

        /// <summary>
        /// Forces a manual 'commit'.  Specific to ColorNavigator 2.x devices. Overwrites device RAM and hence, might result in unwanted flicker if called frequently
        /// </summary>
        bool CommitUpdates();
        
        /// <summary>
        /// Forces a 'burn' write in non-volatile memory of the current device state. This overwrite the manufacturer device startup setup and is not recommended. (use with caution)
        /// </summary>
        bool WriteToPersistentStorage();

        /// <summary>
        /// RGB channel mask for deferred updates
        /// </summary>
        string GrayscaleBitmask { get; set; }

        /// <summary>
        /// Basic control settings to set relevant channels to 
        /// </summary>
        void SetChannels(int pointCount);

        /// <summary>
        /// {get}
        /// </summary>
        double GetRed(int bitLevel);
        
        /// <summary>
        /// {get}
        /// </summary>
        double GetGreen(int bitLevel);
        
        /// <summary>
        /// {get}
        /// </summary>
        double GetBlue(int bitLevel);
        
        /// <summary>
        /// {get}
        /// </summary>
        double GetGamma(int bitLevel);
        
        /// <summary>
        /// bitLevel selects the grayscale point. When doNow is false the update is presumably
        /// deferred; see GrayscaleBitmask.
        /// </summary>
        void SetRed(int bitLevel, double value, bool doNow);

        void SetGreen(int bitLevel, double value, bool doNow);

        void SetBlue(int bitLevel, double value, bool doNow);

        void SetGamma(int bitLevel, double value, bool doNow);

        /// <summary>
        /// Sets all three channels at one bitLevel in a single call.
        /// </summary>
        void SetRGB(int bitLevel, double redValue, double greenValue, double blueValue, bool doNow);
        
        #region legacy support for deprecated 3D LUT API

        #region whole cube set helpers
        /// <summary>
        /// Part of the legacy 3D LUT API kept for older callers.
        /// </summary>
        void SetLUTThreeD(int cubeIndex);
        void SetThreeDPoints(string datapointMask);
        void SetThreeDBitDepth(int bitDepth);
        #endregion

        #region cube point helpers
        /// <summary>
        /// The cube is addressed by ushort indices per axis. Each getter returns one output channel
        /// for that point.
        /// </summary>
        double GetThreeDLutPointRed(ushort redIndex, ushort greenIndex, ushort blueIndex);
        double GetThreeDLutPointGreen(ushort redIndex, ushort greenIndex, ushort blueIndex);
        double GetThreeDLutPointBlue(ushort redIndex, ushort greenIndex, ushort blueIndex);
        /// <summary>
        /// Points are staged with SetThreeDLutPoint and sent to the device by WriteThreeDLut.
        /// </summary>
        bool SetThreeDLutPoint(ushort redIndex, ushort greenIndex, ushort blueIndex, double redValue, double greenValue, double blueValue);
        bool WriteThreeDLut();
        #endregion
        #endregion

        /// <summary>
        /// Outut the device file to the service
        /// </summary>
        bool SaveConfig(string path);

        /// <summary>
        /// Restores the calibration from above.
        /// </summary>
        bool RestoreConfig(string path);

        #region LUT Methods

        #region 1D LUTs

        /// <summary>
        /// Load a 1D LUT file (*.??1) directly to the device
        /// </summary>
        bool LoadOneDLut(string path, string fileName, int format);

        /// <summary>
        /// Load a calibration file containing only 1D LUT data
        /// </summary>
        bool SaveOneDLut(string path, string fileName, int format);

        #endregion
        /// <summary>
        /// Load a 3D LUT file (*.?d3) directly to the device
        /// </summary>
        bool LoadThreeDLut(string directoryName, string fileName, int format);

        /// <summary>
        /// Load a calibration file containing only 3D LUT data
        /// </summary>
        bool SaveThreeDLut(string path, string fileName, int format);
        #endregion

        /// <summary>
        /// Load a Dolby Vision XML file and upload data to the device
        /// </summary>
        bool LoadDolbyVision(string path);

        /// <summary>
        /// Place our 1D LUT in identity mode. 
        /// </summary>
        bool SetEnableIdentityGrayscale3DL(bool Enable);

        /// <summary>
        /// Pass a gamma formula and primaries for unity 1D LUT calibration
        /// </summary>
        bool UnityGrayscale(int gamma_formula, double gamma, double Rx, double Ry, double Gx, double Gy, double Bx, double By, double Wx, double Wy, double WY);

        #region CMS Methods

        #region CMS Luminance helpers
        /// <summary>
        /// Set the luminance for red	- Fails if a color space matrix is engaged
        /// </summary>
        bool SetRedLuminance(double value, bool updateNow);
        /// <summary>
        /// Set the luminance for green - Fails if a color space matrix is engaged
        /// </summary>
        bool SetGreenLuminance(double value, bool updateNow);
        /// <summary>
        /// Set the luminance for blue	- Fails if a color space matrix is engaged
        /// </summary>
        bool SetBlueLuminance(double value, bool updateNow);
        /// <summary>
        /// Set the luminance for cyan	- Fails if a color space matrix is engaged
        /// </summary>
        bool SetCyanLuminance(double value, bool updateNow);
        /// <summary>
        /// Set the luminance for magenta - Fails if a color space matrix is engaged
        /// </summary>
        bool SetMagentaLuminance(double value, bool updateNow);
        /// <summary>
        /// Set the luminance for yellow	- Fails if a color space matrix is engaged
        /// </summary>
        bool SetYellowLuminance(double value, bool updateNow);
        /// <summary>
        /// Set the luminance for white	- Fails if a color space matrix is engaged
        /// </summary>
        bool SetWhiteLuminance(double value, bool updateNow);


        /// <summary>
        /// Returns the luminance for red, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>
        double RedLuminance { get; }
        /// <summary>
        /// Returns the luminance for green 
        /// </summary>
        double GreenLuminance { get; }
        /// <summary>
        /// Returns the luminance for blue	- Fails if a color space matrix is engaged
        /// </summary>
        double BlueLuminance { get; }
        /// <summary>
        /// Returns the luminance for cyan	- Fails if a color space matrix is engaged
        /// </summary>
        double CyanLuminance { get; }
        /// <summary>
        /// Returns the luminance for magenta	- Fails if a color space matrix is engaged
        /// </summary>
        double MagentaLuminance { get; }
        /// <summary>
        /// Returns the luminance for yellow	- Fails if a color space matrix is engaged
        /// </summary>
        double YellowLuminance { get; }
        /// <summary>
        /// Returns the luminance for white	- Fails if a color space matrix is engaged
        /// </summary>
        double WhiteLuminance { get; }
        #endregion

        #region CMS Hue Helpers
        /// <summary>
        /// Set the hue for red	- Fails if a color space matrix is engaged		
        /// </summary>
        bool SetRedHue(double value, bool updateNow);
        /// <summary>
        /// Set the hue for green 		- Fails if a color space matrix is engaged	
        /// </summary>
        bool SetGreenHue(double value, bool updateNow);
        /// <summary>
        /// Set the hue for blue	- Fails if a color space matrix is engaged		
        /// </summary>
        bool SetBlueHue(double value, bool updateNow);
        /// <summary>
        /// Set the hue for cyan 		- Fails if a color space matrix is engaged	
        /// </summary>
        bool SetCyanHue(double value, bool updateNow);
        /// <summary>
        /// Set the hue for magenta - Fails if a color space matrix is engaged		
        /// </summary>
        bool SetMagentaHue(double value, bool updateNow);
        /// <summary>
        /// Set the hue for yellow - Fails if a color space matrix is engaged		
        /// </summary>
        bool SetYellowHue(double value, bool updateNow);
        /// <summary>
        /// Set the hue for white - Fails if a color space matrix is engaged		
        /// </summary>
        bool SetWhiteHue(double value, bool updateNow);


        /// <summary>
        /// Returns the hue for red, or a "default" error value.			
        /// </summary>
        double RedHue { get; }
        /// <summary>
        /// Returns the hue for green.			
        /// </summary>
        double GreenHue { get; }
        /// <summary>
        /// Returns the hue for blue, or a "default" error value.			
        /// </summary>
        double BlueHue { get; }
        /// <summary>
        /// Returns the hue for cyan.			
        /// </summary>
        double CyanHue { get; }
        /// <summary>
        /// Returns the hue for magenta, or a "default" error value.			
        /// </summary>
        double MagentaHue { get; }
        /// <summary>
        /// Returns the hue for yellow, or a "default" error value.			
        /// </summary>
        double YellowHue { get; }
        /// <summary>
        /// Returns the hue for white, or a "default" error value.			
        /// </summary>
        double WhiteHue { get; }
        #endregion

        #region CMS Saturation Helpers
        /// <summary>
        /// Set the saturation for red	- Fails if a color space matrix is engaged
        /// </summary>	
        bool SetRedSaturation(double value, bool updateNow);
        /// <summary>
        /// Set the saturation for green - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetGreenSaturation(double value, bool updateNow);
        /// <summary>
        /// Set the saturation for blue - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetBlueSaturation(double value, bool updateNow);
        /// <summary>
        /// Set the saturation for cyan - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetCyanSaturation(double value, bool updateNow);
        /// <summary>
        /// Set the saturation for magenta - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetMagentaSaturation(double value, bool updateNow);
        /// <summary>
        /// Set the saturation for yellow - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetYellowSaturation(double value, bool updateNow);
        /// <summary>
        /// Set the saturation for white - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetWhiteSaturation(double value, bool updateNow);


        /// <summary>
        /// Returns the saturation for red, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double RedSaturation { get; }
        /// <summary>
        /// Returns the saturation for green, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double GreenSaturation { get; }
        /// <summary>
        /// Returns the saturation for blue, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double BlueSaturation { get; }
        /// <summary>
        /// Returns the saturation for cyan, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double CyanSaturation { get; }
        /// <summary>
        /// Returns the saturation for magenta, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double MagentaSaturation { get; }
        /// <summary>
        /// Returns the saturation for yellow, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double YellowSaturation { get; }
        /// <summary>
        /// Returns the saturation for white, or a "default" error value.	- Fails if a color space matrix is engaged
        /// </summary>	
        double WhiteSaturation { get; }
        #endregion

        #region CMS Primary Controls
        /// <summary>
        /// Returns the entirety of the CMS mode or matrix requested.	- Fails if a color space matrix is engaged
        /// </summary>
        double RedRed { get; }
        /// <summary>
        /// Matrix or CMS entries named row colour then output channel, read-only.
        /// </summary>
        double RedGreen { get; }
        double RedBlue { get; }
        double GreenRed { get; }
        double GreenGreen { get; }
        double GreenBlue { get; }
        double BlueRed { get; }
        double BlueGreen { get; }
        double BlueBlue { get; }
        double CyanRed { get; }
        double CyanGreen { get; }
        double CyanBlue { get; }
        double MagentaRed { get; }
        double MagentaGreen { get; }
        double MagentaBlue { get; }
        double YellowRed { get; }
        double YellowGreen { get; }
        double YellowBlue { get; }
        double WhiteRed { get; }
        double WhiteGreen { get; }
        double WhiteBlue { get; }

        #endregion
        /// <summary>
        /// Set the RGB values for red - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetRedRGB(double red, double green, double blue, bool updateNow);
        /// <summary>
        /// Set the RGB values for green - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetGreenRGB(double red, double green, double blue, bool updateNow);
        /// <summary>
        /// Set the RGB values for blue - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetBlueRGB(double red, double green, double blue, bool updateNow);
        /// <summary>
        /// Set the RGB values for cyan - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetCyanRGB(double red, double green, double blue, bool updateNow);
        /// <summary>
        /// Set the RGB values for magenta - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetMagentaRGB(double red, double green, double blue, bool updateNow);
        /// <summary>
        /// Set the RGB values for yellow - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetYellowRGB(double red, double green, double blue, bool updateNow);
        /// <summary>
        /// Set the RGB values for white - Fails if a color space matrix is engaged
        /// </summary>	
        bool SetWhiteRGB(double red, double green, double blue, bool updateNow);
        #endregion

        /// <summary>
        /// Get a string describing device control capabilities
        /// </summary>
        string Capability();

        /// <summary>
        /// Native minimum value of a control
        /// </summary>
        double GetNativeMinimum(string key);

        /// <summary>
        /// Native maximum value of a control
        /// </summary>
        double GetNativeMaximum(string key);

        /// <summary>
        /// Native step increment of a control
        /// </summary>
        double GetNativeIncrement(string key);

        /// <summary>
        /// Native default value of a control
        /// </summary>
        double GetNativeDefault(string key);

        /// <summary>
        /// Current value of a control
        /// </summary>
        double GetControlValue(string key);

        /// <summary>
        /// Get  native control list from device
        /// </summary>
        string GetControlList(string key);

        /// <summary>
        /// Returns a valid value from any automatiable control
        /// </summary>
        string GetControlString(string key);

        /// <summary>
        /// Control set by any string key
        /// </summary>
        bool SetControl(string key, double value, bool updateNow);

        /// <summary>
        /// Some controls are not automatiable or suitable for real time engine updates, 
        /// but maybe useful for remote discovery.
        /// </summary>
        bool SetControlString(string key, string value, bool updateNow);

        #region setup methods used on the server side
        /// <summary>
        /// Server-side setup calls made before calibration data is applied.
        /// </summary>
        void SetICCBuffer(byte[] bytes, int ver);
        void SetGrayscaleMeasurements(string data);
        void SetGamutMeasurements(string data);
        #endregion

        /// <summary>
        /// Dimensions of the device data array
        /// </summary>
        string GetArrayDimensions();

        /// <summary>
        /// Order of the device data array
        /// </summary>
        double[] GetArrayOrder();
    }
}
