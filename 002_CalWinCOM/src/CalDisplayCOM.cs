/*
 * Adapts a COM display object to ICalDisplay by turning most calls into named-value reads and
 * writes through the private Get and Set helpers, or into ApplyFile, Load, Save and Reset calls
 * scoped by the same name prefixes. The init object supplies the connection details at
 * construction. Through its DisplayInfo it also supplies the data points, memories and setup
 * overrides that several getters read without asking the device. Setting writes go through
 * SetSetting, which also raises PropertyChanged with the bare setting name. The COM object is
 * created in the constructor and released once by Dispose or the finalizer; after that myDisplay
 * is null, so no member that reaches the device may be used.
 */
using CalAppPlatform;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using COM = CALMANV5Lib;

namespace CalWinCOM
{
    /// <summary>
    /// Wraps a COM Display object. Settings travel as named values: "Grayscale.{channel}.{bit}",
    /// "CMS.{colour}.{control}", "3D.{r}.{g}.{b}.{channel}", "Control.{key}" and "Setting.{name}".
    /// The constructor throws HardwareCreationException when the display does not connect.
    /// </summary>
    public class CalDisplayCOM : ICalDisplay
    {
        /// <summary>
        /// These prefixes serve two purposes: they build per-item names, and they are the scope
        /// strings passed to Reset, Load and Save. For example, GrayscalePrefix both forms
        /// "Grayscale.Red.64" and selects the whole 1D table.
        /// </summary>
        private const string GrayscalePrefix = "Grayscale.", CMSPrefix = "CMS.", CubePrefix = "3D.", ControlPrefix = "Control.", SettingPrefix = "Setting.";

        /// <summary>
        /// Owned COM object, live from construction until Dispose sets it to null.
        /// </summary>
        private COM.Display myDisplay = null;

        /// <summary>
        /// Kept for IP, CommPort, grid size and DisplayInfo. DisplayInfo may be null, so every
        /// getter that reads it checks for null and falls back to an empty array, an empty string
        /// or the device's own value.
        /// </summary>
        private readonly IDisplayInitObject displayInit;

        /// <summary>
        /// Also matters on the constructor's failure path, which calls Dispose itself, so that
        /// Destroy and the COM release run at most once.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Create returns 1 on success. On any other value the constructor reads LastError first,
        /// because Dispose nulls myDisplay, then releases the COM object and throws, so a failed
        /// display leaves no live COM object behind.
        /// </summary>
        internal CalDisplayCOM(IDisplayInitObject displayInit)
        {
            this.displayInit = displayInit;
            myDisplay = new COM.DisplayClass();
            if (myDisplay.Create(displayInit.DisplayID, displayInit.Dll, displayInit.IP, displayInit.CommPort, displayInit.SocketPort) != 1)
            {
                int error = myDisplay.LastError;
                Dispose();
                throw new HardwareCreationException(error);
            }
        }

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Every numeric read goes through here using the full name, e.g. "Setting.MemoryID" or
        /// "Grayscale.Red.128".
        /// </summary>
        private double Get(string name) { return myDisplay.get_Value(name); }

        /// <summary>
        /// The device's SetValue reports 1 for success; updateNow is passed straight through to it.
        /// </summary>
        private bool Set(string name, double value, bool updateNow) { return myDisplay.SetValue(name, value, updateNow) == 1; }

        /// <summary>
        /// Setting writes always apply at once and raise PropertyChanged with the name without its
        /// prefix, e.g. "CalibrationMode" for "Setting.CalibrationMode".
        /// </summary>
        private void SetSetting(string name, double value)
        {
            Set(SettingPrefix + name, value, true);
            NotifyPropertyChanged(name);
        }

        /// <summary>
        /// The non-short-circuit &amp; makes all three channel writes run even after one fails, and
        /// the result is true only if every write returned 1. With color "Cyan" the names are
        /// "CMS.Cyan.Red", "CMS.Cyan.Green" and "CMS.Cyan.Blue".
        /// </summary>
        private bool SetCMSRGB(string color, double red, double green, double blue, bool updateNow)
        {
            return Set(CMSPrefix + color + ".Red", red, updateNow) & Set(CMSPrefix + color + ".Green", green, updateNow) & Set(CMSPrefix + color + ".Blue", blue, updateNow);
        }

        /// <summary>
        /// The invariant culture keeps the indices as plain digits; indices 0, 128, 255 with
        /// channel "Red" give "3D.0.128.255.Red".
        /// </summary>
        private static string CubePoint(ushort redIndex, ushort greenIndex, ushort blueIndex, string channel)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}.{3}.{4}", CubePrefix, redIndex, greenIndex, blueIndex, channel);
        }

        #region ICalDisplay Members

        public string Name { get { return myDisplay.Name; } }
        public bool IsConnected { get { return myDisplay.IsConnected; } }
        public bool IsLicensed { get { return myDisplay.IsLicensed; } }
        public bool RequiresActivation { get { return myDisplay.RequiresActivation; } }

        /// <summary>
        /// Boolean settings, here and in CalibrationMode and CGT, are stored as numbers: any
        /// nonzero read counts as true, and writes send 1 or 0.
        /// </summary>
        public bool IsVideoRange
        {
            get { return Get(SettingPrefix + "IsVideoRange") != 0; }
            set { SetSetting("IsVideoRange", value ? 1 : 0); }
        }

        public bool IsCalibrationModeDevice { get { return myDisplay.IsCalibrationModeDevice; } }

        public bool CalibrationMode
        {
            get { return Get(SettingPrefix + "CalibrationMode") != 0; }
            set { SetSetting("CalibrationMode", value ? 1 : 0); }
        }

        public bool IsFastUpdate { get { return myDisplay.IsFastUpdate; } }

        /// <summary>
        /// Taken from the device database's data-point keys rather than queried from the device;
        /// this yields an empty array when DisplayInfo is null.
        /// </summary>
        public string[] ActiveDataPoints
        {
            get { return displayInit.DisplayInfo == null ? new string[0] : displayInit.DisplayInfo.ActiveDatapoints.Select(d => d.Key).ToArray(); }
        }

        public string[] ActiveCubeDataPoints
        {
            get { return displayInit.DisplayInfo == null ? new string[0] : displayInit.DisplayInfo.ActiveCubeDatapoints.Select(d => d.Key).ToArray(); }
        }

        /// <summary>
        /// The int cast truncates toward zero, so a device reply of 2.9 reads as 2.
        /// </summary>
        public int MemoryID
        {
            get { return (int)Get(SettingPrefix + "MemoryID"); }
            set { SetSetting("MemoryID", value); }
        }

        /// <summary>
        /// Memory names are joined by commas with no spaces, e.g. "Day,Night"; the result is an
        /// empty string without DisplayInfo.
        /// </summary>
        public string GetActiveMemories
        {
            get { return displayInit.DisplayInfo == null ? "" : string.Join(",", displayInit.DisplayInfo.Memories.Select(m => m.Name)); }
        }

        public string Status1 { get { return myDisplay.Status1; } }
        public string IPAddress { get { return displayInit.IP; } }
        public string CommPort { get { return displayInit.CommPort.ToString(CultureInfo.InvariantCulture); } }
        public int LastError { get { return myDisplay.LastError; } }

        /// <summary>
        /// The device database's Setup RGB entry wins; otherwise the device reports its kind.
        /// </summary>
        public Grayscale_ControlType RGB
        {
            get
            {
                Grayscale_ControlType type;
                var setup = displayInit.DisplayInfo == null ? null : displayInit.DisplayInfo.Setup;
                // EnumTryParse ignores case and rejects names or numbers outside the enum, so an
                // unknown Setup entry falls through to the device's raw integer, which is cast
                // directly.
                return setup != null && AppUtility.EnumTryParse(setup.RGB, out type) ? type : (Grayscale_ControlType)myDisplay.RGB;
            }
        }

        public CMS_ControlPoints Gamut
        {
            get
            {
                CMS_ControlPoints points;
                var setup = displayInit.DisplayInfo == null ? null : displayInit.DisplayInfo.Setup;
                // Uses the same fallback as RGB: Setup.Gamut wins only when it parses to a defined
                // CMS_ControlPoints value; otherwise the device's integer is cast.
                return setup != null && AppUtility.EnumTryParse(setup.Gamut, out points) ? points : (CMS_ControlPoints)myDisplay.Gamut;
            }
        }

        /// <summary>
        /// Read as the "Control.Luminance" control value and formatted invariantly, so the decimal
        /// mark is always a period.
        /// </summary>
        public string Luminance { get { return GetControlValue("Luminance").ToString(CultureInfo.InvariantCulture); } }
        public string SerialNumber { get { return myDisplay.SerialNumber; } }
        public bool LicenseClient() { return myDisplay.LicenseClient() == 1; }

        /// <summary>
        /// Each file variant goes to ApplyFile with its own kind tag, and 1 from the device means
        /// success.
        /// </summary>
        public bool CVT_File(string path) { return myDisplay.ApplyFile("CVT", path) == 1; }
        public bool CGT_File(string path) { return myDisplay.ApplyFile("CGT", path) == 1; }
        public bool CGT_Post(string path) { return myDisplay.ApplyFile("CGT_Post", path) == 1; }
        public bool CGT_PreMatrixPost(string path) { return myDisplay.ApplyFile("CGT_PreMatrixPost", path) == 1; }
        public bool CGT_ICC(string path) { return myDisplay.ApplyFile("CGT_ICC", path) == 1; }
        public bool CGT_Lut(string path) { return myDisplay.ApplyFile("CGT_Lut", path) == 1; }
        public bool CGT_Matrix(string path) { return myDisplay.ApplyFile("CGT_Matrix", path) == 1; }

        public bool CGT
        {
            get { return Get(SettingPrefix + "CGT") != 0; }
            set { SetSetting("CGT", value ? 1 : 0); }
        }

        /// <summary>
        /// Reset takes a comma-separated list of prefixes, so ResetAll clears grayscale, cube, CMS
        /// and control values in one call, while ResetWall clears only grayscale and CMS.
        /// </summary>
        public bool ResetAll() { return myDisplay.Reset(GrayscalePrefix + "," + CubePrefix + "," + CMSPrefix + "," + ControlPrefix) == 1; }
        public bool Reset1DLUT() { return myDisplay.Reset(GrayscalePrefix) == 1; }
        public bool Reset3DLUT() { return myDisplay.Reset(CubePrefix) == 1; }
        public bool ResetCMS() { return myDisplay.Reset(CMSPrefix) == 1; }
        public bool ResetDDC() { return myDisplay.Reset(ControlPrefix) == 1; }
        /// <summary>
        /// The ICC slot is cleared by writing an empty string to it and applying at once, not by a
        /// prefix reset.
        /// </summary>
        public bool ResetICC() { return myDisplay.SetString("CGT_ICC", "", true) == 1; }
        public bool ResetWall() { return myDisplay.Reset(GrayscalePrefix + "," + CMSPrefix) == 1; }
        public void SetLogo(bool bSet) { SetSetting("Logo", bSet ? 1 : 0); }
        /// <summary>
        /// Sends nothing to the device and only reports whether it is still connected.
        /// </summary>
        public bool CommitUpdates() { return myDisplay.IsConnected; }

        /// <summary>
        /// The device keeps the current state in its own storage file.
        /// </summary>
        public bool WriteToPersistentStorage() { return myDisplay.Save("", Path.Combine(Path.GetTempPath(), "Display" + displayInit.DisplayID + ".cfg")) == 1; }

        /// <summary>
        /// Passed through as text in both directions; a set applies at once and raises
        /// PropertyChanged("GrayscaleBitmask").
        /// </summary>
        public string GrayscaleBitmask
        {
            get { return myDisplay.get_String("GrayscaleBitmask"); }
            set { myDisplay.SetString("GrayscaleBitmask", value, true); NotifyPropertyChanged("GrayscaleBitmask"); }
        }

        /// <summary>
        /// Sent as the Channels setting, so it applies at once and raises
        /// PropertyChanged("Channels").
        /// </summary>
        public void SetChannels(int pointCount) { SetSetting("Channels", pointCount); }
        /// <summary>
        /// Per-level names are built from the code value; Red at level 64 reads "Grayscale.Red.64",
        /// and the matching setter below writes that same name.
        /// </summary>
        public double GetRed(int bitLevel) { return Get(GrayscalePrefix + "Red." + bitLevel); }
        public double GetGreen(int bitLevel) { return Get(GrayscalePrefix + "Green." + bitLevel); }
        public double GetBlue(int bitLevel) { return Get(GrayscalePrefix + "Blue." + bitLevel); }
        public double GetGamma(int bitLevel) { return Get(GrayscalePrefix + "Gamma." + bitLevel); }
        /// <summary>
        /// doNow is passed through as the device's update-now flag, and the success result is not
        /// returned to the caller.
        /// </summary>
        public void SetRed(int bitLevel, double value, bool doNow) { Set(GrayscalePrefix + "Red." + bitLevel, value, doNow); }
        public void SetGreen(int bitLevel, double value, bool doNow) { Set(GrayscalePrefix + "Green." + bitLevel, value, doNow); }
        public void SetBlue(int bitLevel, double value, bool doNow) { Set(GrayscalePrefix + "Blue." + bitLevel, value, doNow); }
        public void SetGamma(int bitLevel, double value, bool doNow) { Set(GrayscalePrefix + "Gamma." + bitLevel, value, doNow); }

        /// <summary>
        /// Makes three separate writes in red, green, blue order, each carrying doNow.
        /// </summary>
        public void SetRGB(int bitLevel, double redValue, double greenValue, double blueValue, bool doNow)
        {
            SetRed(bitLevel, redValue, doNow);
            SetGreen(bitLevel, greenValue, doNow);
            SetBlue(bitLevel, blueValue, doNow);
        }

        public void SetLUTThreeD(int cubeIndex) { SetSetting("LUTThreeD", cubeIndex); }
        /// <summary>
        /// The point mask goes as text and applies at once; unlike SetSetting it raises no
        /// PropertyChanged.
        /// </summary>
        public void SetThreeDPoints(string datapointMask) { myDisplay.SetString("ThreeDPoints", datapointMask, true); }
        public void SetThreeDBitDepth(int bitDepth) { SetSetting("ThreeDBitDepth", bitDepth); }
        /// <summary>
        /// Cube reads use the same CubePoint names as SetThreeDLutPoint, so a point read back
        /// addresses the same three entries that were written.
        /// </summary>
        public double GetThreeDLutPointRed(ushort redIndex, ushort greenIndex, ushort blueIndex) { return Get(CubePoint(redIndex, greenIndex, blueIndex, "Red")); }
        public double GetThreeDLutPointGreen(ushort redIndex, ushort greenIndex, ushort blueIndex) { return Get(CubePoint(redIndex, greenIndex, blueIndex, "Green")); }
        public double GetThreeDLutPointBlue(ushort redIndex, ushort greenIndex, ushort blueIndex) { return Get(CubePoint(redIndex, greenIndex, blueIndex, "Blue")); }

        /// <summary>
        /// Writes use the dedicated SetThreeDLutPoint call instead of SetValue, and the
        /// non-short-circuit &amp; tries all three channels. The result is true only when each
        /// returned 1. Sending the table is the separate WriteThreeDLut call.
        /// </summary>
        public bool SetThreeDLutPoint(ushort redIndex, ushort greenIndex, ushort blueIndex, double redValue, double greenValue, double blueValue)
        {
            return myDisplay.SetThreeDLutPoint(CubePoint(redIndex, greenIndex, blueIndex, "Red"), redValue) == 1
                & myDisplay.SetThreeDLutPoint(CubePoint(redIndex, greenIndex, blueIndex, "Green"), greenValue) == 1
                & myDisplay.SetThreeDLutPoint(CubePoint(redIndex, greenIndex, blueIndex, "Blue"), blueValue) == 1;
        }

        public bool WriteThreeDLut() { return myDisplay.WriteThreeDLut() == 1; }
        /// <summary>
        /// These pass an empty scope, while the LUT members below pass GrayscalePrefix or
        /// CubePrefix to the same Load and Save calls.
        /// </summary>
        public bool SaveConfig(string path) { return myDisplay.Save("", path) == 1; }
        public bool RestoreConfig(string path) { return myDisplay.Load("", path) == 1; }
        /// <summary>
        /// Path.Combine joins directory and name, and an absolute fileName replaces the directory
        /// part.
        /// </summary>
        public bool LoadOneDLut(string path, string fileName, int format) { return myDisplay.Load(GrayscalePrefix, Path.Combine(path, fileName)) == 1; }
        public bool SaveOneDLut(string path, string fileName, int format) { return myDisplay.Save(GrayscalePrefix, Path.Combine(path, fileName)) == 1; }
        public bool LoadThreeDLut(string directoryName, string fileName, int format) { return myDisplay.Load(CubePrefix, Path.Combine(directoryName, fileName)) == 1; }
        public bool SaveThreeDLut(string path, string fileName, int format) { return myDisplay.Save(CubePrefix, Path.Combine(path, fileName)) == 1; }
        public bool LoadDolbyVision(string path) { return myDisplay.ApplyFile("DolbyVision", path) == 1; }
        /// <summary>
        /// Goes through Set directly, so unlike SetSetting it returns the device's success flag and
        /// raises no PropertyChanged.
        /// </summary>
        public bool SetEnableIdentityGrayscale3DL(bool Enable) { return Set(SettingPrefix + "IdentityGrayscale3DL", Enable ? 1 : 0, true); }

        /// <summary>
        /// The 1D LUT returns to identity and the target gamma is kept for the device.
        /// </summary>
        public bool UnityGrayscale(int gamma_formula, double gamma, double Rx, double Ry, double Gx, double Gy, double Bx, double By, double Wx, double Wy, double WY)
        {
            // The non-short-circuit & runs the reset and both gamma writes even if one fails, and
            // the result is true only when every step returned success.
            return Reset1DLUT() & Set(SettingPrefix + "GammaFormula", gamma_formula, true) & Set(SettingPrefix + "Gamma", gamma, true);
        }

        /// <summary>
        /// Each CMS colour control is one named value, "CMS.{colour}.{control}". Setters return the
        /// device's success flag, and the matching readers ask the device on every access.
        /// </summary>
        public bool SetRedLuminance(double value, bool updateNow) { return Set(CMSPrefix + "Red.Luminance", value, updateNow); }
        public bool SetGreenLuminance(double value, bool updateNow) { return Set(CMSPrefix + "Green.Luminance", value, updateNow); }
        public bool SetBlueLuminance(double value, bool updateNow) { return Set(CMSPrefix + "Blue.Luminance", value, updateNow); }
        public bool SetCyanLuminance(double value, bool updateNow) { return Set(CMSPrefix + "Cyan.Luminance", value, updateNow); }
        public bool SetMagentaLuminance(double value, bool updateNow) { return Set(CMSPrefix + "Magenta.Luminance", value, updateNow); }
        public bool SetYellowLuminance(double value, bool updateNow) { return Set(CMSPrefix + "Yellow.Luminance", value, updateNow); }
        public bool SetWhiteLuminance(double value, bool updateNow) { return Set(CMSPrefix + "White.Luminance", value, updateNow); }
        public double RedLuminance { get { return Get(CMSPrefix + "Red.Luminance"); } }
        public double GreenLuminance { get { return Get(CMSPrefix + "Green.Luminance"); } }
        public double BlueLuminance { get { return Get(CMSPrefix + "Blue.Luminance"); } }
        public double CyanLuminance { get { return Get(CMSPrefix + "Cyan.Luminance"); } }
        public double MagentaLuminance { get { return Get(CMSPrefix + "Magenta.Luminance"); } }
        public double YellowLuminance { get { return Get(CMSPrefix + "Yellow.Luminance"); } }
        public double WhiteLuminance { get { return Get(CMSPrefix + "White.Luminance"); } }

        public bool SetRedHue(double value, bool updateNow) { return Set(CMSPrefix + "Red.Hue", value, updateNow); }
        public bool SetGreenHue(double value, bool updateNow) { return Set(CMSPrefix + "Green.Hue", value, updateNow); }
        public bool SetBlueHue(double value, bool updateNow) { return Set(CMSPrefix + "Blue.Hue", value, updateNow); }
        public bool SetCyanHue(double value, bool updateNow) { return Set(CMSPrefix + "Cyan.Hue", value, updateNow); }
        public bool SetMagentaHue(double value, bool updateNow) { return Set(CMSPrefix + "Magenta.Hue", value, updateNow); }
        public bool SetYellowHue(double value, bool updateNow) { return Set(CMSPrefix + "Yellow.Hue", value, updateNow); }
        public bool SetWhiteHue(double value, bool updateNow) { return Set(CMSPrefix + "White.Hue", value, updateNow); }
        public double RedHue { get { return Get(CMSPrefix + "Red.Hue"); } }
        public double GreenHue { get { return Get(CMSPrefix + "Green.Hue"); } }
        public double BlueHue { get { return Get(CMSPrefix + "Blue.Hue"); } }
        public double CyanHue { get { return Get(CMSPrefix + "Cyan.Hue"); } }
        public double MagentaHue { get { return Get(CMSPrefix + "Magenta.Hue"); } }
        public double YellowHue { get { return Get(CMSPrefix + "Yellow.Hue"); } }
        public double WhiteHue { get { return Get(CMSPrefix + "White.Hue"); } }

        public bool SetRedSaturation(double value, bool updateNow) { return Set(CMSPrefix + "Red.Saturation", value, updateNow); }
        public bool SetGreenSaturation(double value, bool updateNow) { return Set(CMSPrefix + "Green.Saturation", value, updateNow); }
        public bool SetBlueSaturation(double value, bool updateNow) { return Set(CMSPrefix + "Blue.Saturation", value, updateNow); }
        public bool SetCyanSaturation(double value, bool updateNow) { return Set(CMSPrefix + "Cyan.Saturation", value, updateNow); }
        public bool SetMagentaSaturation(double value, bool updateNow) { return Set(CMSPrefix + "Magenta.Saturation", value, updateNow); }
        public bool SetYellowSaturation(double value, bool updateNow) { return Set(CMSPrefix + "Yellow.Saturation", value, updateNow); }
        public bool SetWhiteSaturation(double value, bool updateNow) { return Set(CMSPrefix + "White.Saturation", value, updateNow); }
        public double RedSaturation { get { return Get(CMSPrefix + "Red.Saturation"); } }
        public double GreenSaturation { get { return Get(CMSPrefix + "Green.Saturation"); } }
        public double BlueSaturation { get { return Get(CMSPrefix + "Blue.Saturation"); } }
        public double CyanSaturation { get { return Get(CMSPrefix + "Cyan.Saturation"); } }
        public double MagentaSaturation { get { return Get(CMSPrefix + "Magenta.Saturation"); } }
        public double YellowSaturation { get { return Get(CMSPrefix + "Yellow.Saturation"); } }
        public double WhiteSaturation { get { return Get(CMSPrefix + "White.Saturation"); } }

        /// <summary>
        /// These readers mirror SetCMSRGB: RedGreen reads "CMS.Red.Green", the value SetRedRGB
        /// writes as its green argument.
        /// </summary>
        public double RedRed { get { return Get(CMSPrefix + "Red.Red"); } }
        public double RedGreen { get { return Get(CMSPrefix + "Red.Green"); } }
        public double RedBlue { get { return Get(CMSPrefix + "Red.Blue"); } }
        public double GreenRed { get { return Get(CMSPrefix + "Green.Red"); } }
        public double GreenGreen { get { return Get(CMSPrefix + "Green.Green"); } }
        public double GreenBlue { get { return Get(CMSPrefix + "Green.Blue"); } }
        public double BlueRed { get { return Get(CMSPrefix + "Blue.Red"); } }
        public double BlueGreen { get { return Get(CMSPrefix + "Blue.Green"); } }
        public double BlueBlue { get { return Get(CMSPrefix + "Blue.Blue"); } }
        public double CyanRed { get { return Get(CMSPrefix + "Cyan.Red"); } }
        public double CyanGreen { get { return Get(CMSPrefix + "Cyan.Green"); } }
        public double CyanBlue { get { return Get(CMSPrefix + "Cyan.Blue"); } }
        public double MagentaRed { get { return Get(CMSPrefix + "Magenta.Red"); } }
        public double MagentaGreen { get { return Get(CMSPrefix + "Magenta.Green"); } }
        public double MagentaBlue { get { return Get(CMSPrefix + "Magenta.Blue"); } }
        public double YellowRed { get { return Get(CMSPrefix + "Yellow.Red"); } }
        public double YellowGreen { get { return Get(CMSPrefix + "Yellow.Green"); } }
        public double YellowBlue { get { return Get(CMSPrefix + "Yellow.Blue"); } }
        public double WhiteRed { get { return Get(CMSPrefix + "White.Red"); } }
        public double WhiteGreen { get { return Get(CMSPrefix + "White.Green"); } }
        public double WhiteBlue { get { return Get(CMSPrefix + "White.Blue"); } }

        public bool SetRedRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("Red", red, green, blue, updateNow); }
        public bool SetGreenRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("Green", red, green, blue, updateNow); }
        public bool SetBlueRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("Blue", red, green, blue, updateNow); }
        public bool SetCyanRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("Cyan", red, green, blue, updateNow); }
        public bool SetMagentaRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("Magenta", red, green, blue, updateNow); }
        public bool SetYellowRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("Yellow", red, green, blue, updateNow); }
        public bool SetWhiteRGB(double red, double green, double blue, bool updateNow) { return SetCMSRGB("White", red, green, blue, updateNow); }

        /// <summary>
        /// The controls the device holds, comma separated.
        /// </summary>
        public string Capability() { return myDisplay.get_List(ControlPrefix); }
        /// <summary>
        /// Native limits are fetched by kind and key, e.g. get_Native("Maximum", key) for a
        /// control's upper bound.
        /// </summary>
        public double GetNativeMinimum(string key) { return myDisplay.get_Native("Minimum", key); }
        public double GetNativeMaximum(string key) { return myDisplay.get_Native("Maximum", key); }
        public double GetNativeIncrement(string key) { return myDisplay.get_Native("Increment", key); }
        public double GetNativeDefault(string key) { return myDisplay.get_Native("Default", key); }
        /// <summary>
        /// Control reads and writes take the bare key and add the "Control." prefix themselves.
        /// </summary>
        public double GetControlValue(string key) { return Get(ControlPrefix + key); }
        public string GetControlList(string key) { return myDisplay.get_List(ControlPrefix); }
        public string GetControlString(string key) { return myDisplay.get_String(ControlPrefix + key); }
        public bool SetControl(string key, double value, bool updateNow) { return Set(ControlPrefix + key, value, updateNow); }
        public bool SetControlString(string key, string value, bool updateNow) { return myDisplay.SetString(ControlPrefix + key, value, updateNow) == 1; }
        /// <summary>
        /// The bytes travel Base64-encoded as a string value and apply at once.
        /// </summary>
        public void SetICCBuffer(byte[] bytes, int ver) { myDisplay.SetString("ICCBuffer", Convert.ToBase64String(bytes), true); }
        public void SetGrayscaleMeasurements(string data) { myDisplay.SetString("GrayscaleMeasurements", data, true); }
        public void SetGamutMeasurements(string data) { myDisplay.SetString("GamutMeasurements", data, true); }

        /// <summary>
        /// Panels of a display wall, as columns x rows from the init object.
        /// </summary>
        public string GetArrayDimensions() { return displayInit.GridX + "x" + displayInit.GridY; }

        /// <summary>
        /// Numbers panels 1 through GridX*GridY as doubles; a 3x2 wall gives 1 to 6, and a zero or
        /// negative product gives an empty array because of Math.Max.
        /// </summary>
        public double[] GetArrayOrder() { return Enumerable.Range(1, Math.Max(0, displayInit.GridX * displayInit.GridY)).Select(i => (double)i).ToArray(); }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Destroy and the final COM release share one try, so a dead device cannot throw out of
        /// Dispose or the finalizer. The field is nulled and the flag set either way.
        /// FinalReleaseComObject drops every runtime reference at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (myDisplay != null)
                    {
                        myDisplay.Destroy();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(myDisplay);
                    }
                }
                catch { /* suppress errors */ }
                myDisplay = null;
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // SuppressFinalize keeps the finalizer from running the release path again after
            // explicit disposal.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CalDisplayCOM()
        {
            // Runs the same release path when Dispose was never called.
            Dispose(false);
        }
        #endregion
    }
}
