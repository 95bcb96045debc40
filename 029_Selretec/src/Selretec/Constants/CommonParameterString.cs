namespace Selretec.Constants
{
    /// <summary>
    /// CommonParameterString
    /// </summary>
    public static class CommonParameterString
    {
		/// <summary>
		/// Individual serial number
		/// </summary>
		public const string SerialNo = "SerialNo";
        /// <summary>
        /// Product name
        /// </summary>
        public const string ProductName = "ProductName";
		/// <summary>
		/// Device receive buffer limit
		/// </summary>
		public const string DeviceReceiveBufferLimit = "DeviceReceiveBufferLimit";
        /// <summary>
        /// Device Packet Buffer Limit
        /// </summary>
        public const string DevicePacketBufferLimit = "DevicePacketBufferLimit";
        /// <summary>
        /// Response time Limit response time when sending instructions
        /// </summary>
        public const string ResponseTimeLimit = "ResponseTimeLimit";
        /// <summary>
        /// Product code
        /// </summary>
        public const string ProductCode = "ProductCode";

        /// <summary>
        /// Variant code
        /// </summary>
        public const string VariationCode = "VariationCode";
        /// <summary>
        /// Software major version
        /// </summary>
        public const string SoftMajorVersion = "SoftMajorVersion";
        /// <summary>
        /// Software minor version
        /// </summary>
        public const string SoftMinorVersion = "SoftMinorVersion";
        /// <summary>
        /// Software Free Version
        /// </summary>
        public const string SoftFreeVersion = "SoftFreeVersion";
        /// <summary>
        /// Communication Protocol Version
        /// </summary>
        public const string ProtocolVersion = "ProtocolVersion";
        /// <summary>
        /// Boot major version
        /// </summary>
        public const string BootMajorVersion = "BootMajorVersion";
        /// <summary>
        /// Boot minor version
        /// </summary>
        public const string BootMinorVersion = "BootMinorVersion";
        /// <summary>
        /// Boot Free Version
        /// </summary>
        public const string BootFreeVersion = "BootFreeVersion";
        /// <summary>
        /// Maximum number of sensors
        /// </summary>
        public const string ProbeNumLimit = "ProbeNumLimit";

        /// <summary>
        /// The active probe no.
        /// </summary>
        public const string ActiveProbeNo = "ActiveProbeNo";
        /// <summary>
        /// The color data
        /// </summary>
        public const string ColorData = "ColorData";
        /// <summary>
        /// The internal synchronizing frequency
        /// </summary>
        public const string InternalSynchronizingFrequency = "InternalSynchronizingFrequency";
        /// <summary>
        /// The firmware update start
        /// </summary>
        public const string FirmwareUpdateStart = "FirmwareUpdateStart";
        /// <summary>
        /// The firmware program data
        /// </summary>
        public const string FirmwareProgramData = "FirmwareProgramData";
        /// <summary>
        /// The firmware update end
        /// </summary>
        public const string FirmwareUpdateEnd = "FirmwareUpdateEnd";
        /// <summary>
        /// The firmware program size
        /// </summary>
        public const string FirmwareProgramSize = "FirmwareProgramSize";
        /// <summary>
        /// The remote mode
        /// </summary>
        public const string RemoteMode = "RemoteMode";
        /// <summary>
        /// The trigger mode
        /// </summary>
        public const string TriggerMode = "TriggerMode";
        /// <summary>
        /// The is uploaded latest measurement data
        /// </summary>
        public const string IsUploadedLatestMeasurementData = "IsUploadedLatestMeasurementData";
        /// <summary>
        /// The user calibration no
        /// </summary>
        public const string UserCalibrationNo = "UserCalibrationNo";
        /// <summary>
        /// The continuous measurement mode
        /// </summary>
        public const string ContinuousMeasurementMode = "ContinuousMeasurementMode";
        /// <summary>
        /// The peak valley
        /// </summary>
        public const string PeakValley = "PeakValley";
        /// <summary>
        /// The save mode
        /// </summary>
        public const string SaveMode = "SaveMode";
        /// <summary>
        /// The color space
        /// </summary>
        public const string ColorSpace = "ColorSpace";
        /// <summary>
        /// The manual measurement time
        /// </summary>
        public const string ManualMeasurementTime = "ManualMeasurementTime";
        /// <summary>
        /// The measurement time mode
        /// </summary>
        public const string MeasurementTimeMode = "MeasurementTimeMode";
        /// <summary>
        /// The synchronizing mode
        /// </summary>
        public const string SynchronizingMode = "SynchronizingMode";
        /// <summary>
        /// The synchronizing frequency
        /// </summary>
        public const string SynchronizingFrequency = "SynchronizingFrequency";
        /// <summary>
        /// The close up lens
        /// </summary>
        public const string CloseUpLens = "CloseUpLens";
        /// <summary>
        /// The converter lens
        /// </summary>
        public const string ConverterLens = "ConverterLens";
        /// <summary>
        /// The luminance unit
        /// </summary>
        public const string LuminanceUnit = "LuminanceUnit";
        /// <summary>
        /// The date format
        /// </summary>
        public const string DateFormat = "DateFormat";
        /// <summary>
        /// The language
        /// </summary>
        public const string Language = "Language";
        /// <summary>
        /// The automatic power off
        /// </summary>
        public const string AutoPowerOff = "AutoPowerOff";
        /// <summary>
        /// The periodic calibration notice
        /// </summary>
        public const string PeriodicCalibrationNotice = "PeriodicCalibrationNotice";
        /// <summary>
        /// The toggle mode
        /// </summary>
        public const string ToggleMode = "ToggleMode";
        /// <summary>
        /// The back light level
        /// </summary>
        public const string BackLightLevel = "BackLightLevel";
        /// <summary>
        /// The target no
        /// </summary>
        public const string TargetNo = "TargetNo";
        /// <summary>
        /// The CCF mode
        /// </summary>
        public const string CCFMode = "CCFMode";
        /// <summary>
        /// The display digit
        /// </summary>
        public const string DisplayDigit = "DisplayDigit";
        /// <summary>
        /// The color mode display
        /// </summary>
        public const string ColorModeDisplay = "ColorModeDisplay";
        /// <summary>
        /// The battery voltage
        /// </summary>
        public const string BatteryVoltage = "BatteryVoltage";
        /// <summary>
        /// The power supply
        /// </summary>
        public const string PowerSupply = "PowerSupply";
        /// <summary>
        /// The shutter control
        /// </summary>
        public const string ShutterControl = "ShutterControl";
        /// <summary>
        /// The Year
        /// </summary>
        public const string Year = "Year";
        /// <summary>
        /// The Month
        /// </summary>
        public const string Month = "Month";
        /// <summary>
        /// The Date
        /// </summary>
        public const string Date = "Date";
        /// <summary>
        /// The Hour
        /// </summary>
        public const string Hour = "Hour";
        /// <summary>
        /// The Minute
        /// </summary>
        public const string Minute = "Minute";
        /// <summary>
        /// The Second
        /// </summary>
        public const string Second = "Second";
        /// <summary>
        /// The non user calibrated X
        /// </summary>
        public const string NonUserCalibratedX = "NonUserCalibratedX";
        /// <summary>
        /// The non user calibrated Y
        /// </summary>
        public const string NonUserCalibratedY = "NonUserCalibratedY";
        /// <summary>
        /// The non user calibrated Z
        /// </summary>
        public const string NonUserCalibratedZ = "NonUserCalibratedZ";
        /// <summary>
        /// The x
        /// </summary>
        public const string X = "X";
        /// <summary>
        /// The y
        /// </summary>
        public const string Y = "Y";
        /// <summary>
        /// The z
        /// </summary>
        public const string Z = "Z";
        /// <summary>
        /// The dark x
        /// </summary>
        public const string DarkX = "DarkX";
        /// <summary>
        /// The dark y
        /// </summary>
        public const string DarkY = "DarkY";
        /// <summary>
        /// The dark z
        /// </summary>
        public const string DarkZ = "DarkZ";
        /// <summary>
        /// The sample x
        /// </summary>
        public const string SampleX = "SampleX";
        /// <summary>
        /// The sample y
        /// </summary>
        public const string SampleY = "SampleY";
        /// <summary>
        /// The sample z
        /// </summary>
        public const string SampleZ = "SampleZ";
        /// <summary>
        /// The range x
        /// </summary>
        public const string RangeX = "RangeX";
        /// <summary>
        /// The range y
        /// </summary>
        public const string RangeY = "RangeY";
        /// <summary>
        /// The range z
        /// </summary>
        public const string RangeZ = "RangeZ";
        /// <summary>
        /// The a d convert times
        /// </summary>
        public const string ADConvertTimes = "ADConvertTimes";
        /// <summary>
        /// The user calibration color space
        /// </summary>
        public const string UserCalibrationColorSpace = "UserCalibrationColorSpace";
        /// <summary>
        /// The user calibration master color value
        /// </summary>
        public const string UserCalibrationMasterColorValue = "UserCalibrationMasterColorValue";
        /// <summary>
        /// The user calibration master value x
        /// </summary>
        public const string UserCalibrationMasterValueX = "UserCalibrationMasterValueX";
        /// <summary>
        /// The user calibration master value y
        /// </summary>
        public const string UserCalibrationMasterValueY = "UserCalibrationMasterValueY";
        /// <summary>
        /// The user calibration master value z
        /// </summary>
        public const string UserCalibrationMasterValueZ = "UserCalibrationMasterValueZ";
        /// <summary>
        /// The user calibration coefficient x1
        /// </summary>
        public const string UserCalibrationCoefficientX1 = "UserCalibrationCoefficientX1";
        /// <summary>
        /// The user calibration coefficient x2
        /// </summary>
        public const string UserCalibrationCoefficientX2 = "UserCalibrationCoefficientX2";
        /// <summary>
        /// The user calibration coefficient x3
        /// </summary>
        public const string UserCalibrationCoefficientX3 = "UserCalibrationCoefficientX3";
        /// <summary>
        /// The user calibration coefficient y1
        /// </summary>
        public const string UserCalibrationCoefficientY1 = "UserCalibrationCoefficientY1";
        /// <summary>
        /// The user calibration coefficient y2
        /// </summary>
        public const string UserCalibrationCoefficientY2 = "UserCalibrationCoefficientY2";
        /// <summary>
        /// The user calibration coefficient y3
        /// </summary>
        public const string UserCalibrationCoefficientY3 = "UserCalibrationCoefficientY3";
        /// <summary>
        /// The user calibration coefficient z1
        /// </summary>
        public const string UserCalibrationCoefficientZ1 = "UserCalibrationCoefficientZ1";
        /// <summary>
        /// The user calibration coefficient z2
        /// </summary>
        public const string UserCalibrationCoefficientZ2 = "UserCalibrationCoefficientZ2";
        /// <summary>
        /// The user calibration coefficient z3
        /// </summary>
        public const string UserCalibrationCoefficientZ3 = "UserCalibrationCoefficientZ3";
        /// <summary>
        /// The target color space
        /// </summary>
        public const string TargetColorSpace = "TargetColorSpace";
        /// <summary>
        /// The target color value
        /// </summary>
        public const string TargetColorValue = "TargetColorValue";
        /// <summary>
        /// The target value x
        /// </summary>
        public const string TargetValueX = "TargetValueX";
        /// <summary>
        /// The target value y
        /// </summary>
        public const string TargetValueY = "TargetValueY";
        /// <summary>
        /// The target value z
        /// </summary>
        public const string TargetValueZ = "TargetValueZ";
        /// <summary>
        /// The CCF coefficient
        /// </summary>
        public const string CCFCoefficient = "CCFCoefficient";
        /// <summary>
        /// The display type
        /// </summary>
        public const string DisplayType = "DisplayType";
        /// <summary>
        /// The luminance unit menu enable
        /// </summary>
        public const string LuminanceUnitMenuEnable = "LuminanceUnitMenuEnable";
        /// <summary>
        /// The display sample value1
        /// </summary>
        public const string DisplaySampleValue1 = "DisplaySampleValue1";
        /// <summary>
        /// The display sample value2
        /// </summary>
        public const string DisplaySampleValue2 = "DisplaySampleValue2";
        /// <summary>
        /// The display sample value3
        /// </summary>
        public const string DisplaySampleValue3 = "DisplaySampleValue3";
        /// <summary>
        /// The display error value
        /// </summary>
        public const string DisplayErrorValue = "DisplayErrorValue";
        /// <summary>
        /// The stored sample data num
        /// </summary>
        public const string StoredSampleDataNum = "StoredSampleDataNum";
        /// <summary>
        /// The sample data no
        /// </summary>
        public const string SampleDataNo = "SampleDataNo";
        /// <summary>
        /// The user calibration data name
        /// </summary>
        public const string UserCalibrationDataName = "UserCalibrationDataName";
        /// <summary>
        /// The user calibration type
        /// </summary>
        public const string UserCalibrationType = "UserCalibrationType";
        /// <summary>
        /// The target data name
        /// </summary>
        public const string TargetDataName = "TargetDataName";
        /// <summary>
        /// The history user power on
        /// </summary>
        public const string HistoryUserPowerOn = "HistoryUserPowerOn";
        /// <summary>
        /// The periodic calibration recommended date
        /// </summary>
        public const string PeriodicCalibrationRecommendedDate = "PeriodicCalibrationRecommendedDate";
        /// <summary>
        /// The periodic calibration expiration date
        /// </summary>
        public const string PeriodicCalibrationExpirationDate = "PeriodicCalibrationExpirationDate";
        /// <summary>
        /// The history measurement times
        /// </summary>
        public const string HistoryMeasurementTimes = "HistoryMeasurementTimes";
        /// <summary>
        /// The history power on times
        /// </summary>
        public const string HistoryPowerOnTimes = "HistoryPowerOnTimes";
        /// <summary>
        /// The history shutter move times
        /// </summary>
        public const string HistoryShutterMoveTimes = "HistoryShutterMoveTimes";
        /// <summary>
        /// The history slit move times
        /// </summary>
        public const string HistorySlitMoveTimes = "HistorySlitMoveTimes";
        /// <summary>
        /// The back light
        /// </summary>
        public const string BackLight = "BackLight";
        /// <summary>
        /// The cumulative measurement times
        /// </summary>
        public const string CumulativeMeasurementTimes = "CumulativeMeasurementTimes";
        /// <summary>
        /// The support note no
        /// </summary>
        public const string SupportNoteNo = "SupportNoteNo";
        /// <summary>
        /// The support note
        /// </summary>
        public const string SupportNote = "SupportNote";
        /// <summary>
        /// The support note date
        /// </summary>
        public const string SupportNoteDate = "SupportNoteDate";
        /// <summary>
        /// The support note office
        /// </summary>
        public const string SupportNoteOffice = "SupportNoteOffice";
        /// <summary>
        /// The history user calibration times
        /// </summary>
        public const string HistoryUserCalibrationTimes = "HistoryUserCalibrationTimes";
        /// <summary>
        /// The key type.
        /// </summary>
        public const string KeyType = "KeyType";
        /// <summary>
        /// The measurement control.
        /// </summary>
        public const string MeasurementControl = "MeasurementControl";
        /// <summary>
        /// The coefficient y1.
        /// </summary>
        public const string RangeCoefficientY1 = "RangeCoefficientY1";
        /// <summary>
        /// The coefficient y2.
        /// </summary>
        public const string RangeCoefficientY2 = "RangeCoefficientY2";
        /// <summary>
        /// The coefficient y3.
        /// </summary>
        public const string RangeCoefficientY3 = "RangeCoefficientY3";
        /// <summary>
        /// The coefficient X1.
        /// </summary>
        public const string RangeCoefficientX1 = "RangeCoefficientX1";
        /// <summary>
        /// The coefficient X2.
        /// </summary>
        public const string RangeCoefficientX2 = "RangeCoefficientX2";
        /// <summary>
        /// The coefficient Z1.
        /// </summary>
        public const string RangeCoefficientZ1 = "RangeCoefficientZ1";
        /// <summary>
        ///  The coefficient Z2.
        /// </summary>
        public const string RangeCoefficientZ2 = "RangeCoefficientZ2";
        /// <summary>
        /// The coefficient  Y.
        /// </summary>
        public const string LevelCoefficientY = "LevelCoefficientY";
        /// <summary>
        /// The coefficient X.
        /// </summary>
        public const string LevelCoefficientX = "LevelCoefficientX";
        /// <summary>
        /// The coefficient Z.
        /// </summary>
        public const string LevelCoefficientZ = "LevelCoefficientZ";
        /// <summary>
        /// The range control mode.
        /// </summary>
        public const string RangeControlMode = "RangeControlMode";
        /// <summary>
        /// The LCD defect test pattern.
        /// </summary>
        public const string LCDDefectTestPattern = "LCDDefectTestPattern";
        /// <summary>
        /// The internal LCD back light.
        /// </summary>
        public const string InternalLCDBackLight = "InternalLCDBackLight";
        /// <summary>
        /// The external LCD back light.
        /// </summary>
        public const string ExternalLCDBackLight = "ExternalLCDBackLight";
        /// <summary>
        /// The prototype phase setting.
        /// </summary>
        public const string PrototypePhaseSetting = "PrototypePhaseSetting";
        /// <summary>
        /// The LCD resist type.
        /// </summary>
        public const string LCDResistType = "LCDResistType";
        /// <summary>
        /// The drive select.
        /// </summary>
        public const string DriveSelect = "DriveSelect";
        /// <summary>
        /// The gain corrected count x.
        /// </summary>
        public const string GainCorrectedCountX = "GainCorrectedCountX";
        /// <summary>
        /// The gain corrected count y.
        /// </summary>
        public const string GainCorrectedCountY = "GainCorrectedCountY";
        /// <summary>
        /// The gain corrected count z.
        /// </summary>
        public const string GainCorrectedCountZ = "GainCorrectedCountZ";
        /// <summary>
        /// The offset corrected count x.
        /// </summary>
        public const string OffsetCorrectedCountX = "OffsetCorrectedCountX";
        /// <summary>
        /// The offset corrected count y.
        /// </summary>
        public const string OffsetCorrectedCountY = "OffsetCorrectedCountY";
        /// <summary>
        /// The offset corrected count z.
        /// </summary>
        public const string OffsetCorrectedCountZ = "OffsetCorrectedCountZ";

        /// <summary>
        /// The measurement state
        /// </summary>
        public const string MeasurementState = "MeasurementState";


        /// <summary>
        /// The raw sample count x.
        /// </summary>
        public const string RawSampleCountX = "RawSampleCountX";
        /// <summary>
        /// The raw sample count y.
        /// </summary>
        public const string RawSampleCountY = "RawSampleCountY";
        /// <summary>
        /// The raw sample count z.
        /// </summary>
        public const string RawSampleCountZ = "RawSampleCountZ";
        /// <summary>
        /// The raw dark count x.
        /// </summary>
        public const string RawDarkCountX = "RawDarkCountX";
        /// <summary>
        /// The raw dark count y.
        /// </summary>
        public const string RawDarkCountY = "RawDarkCountY";
        /// <summary>
        /// The raw dark count z.
        /// </summary>
        public const string RawDarkCountZ = "RawDarkCountZ";


		/// <summary>
		/// The file access state.
		/// </summary>
		public const string FileAccessState = "FileAccessState";

        /// <summary>
        /// The nand format failed state constant
        /// </summary>
        public const string NANDFormatFailedState = "NANDFormatFailedState";

        /// <summary>
        /// The measurement.
        /// </summary>
        public const string Measurement = "Measurement";

        /// <summary>
        /// The measuring data status.
        /// </summary>
        public const string MeasuringDataStatus = "MeasuringDataStatus";

        /// <summary>
        /// The measurement data_ year.
        /// </summary>
        public const string MeasurementData_Year = "MeasurementData_Year";
        /// <summary>
        /// The measurement data_ month.
        /// </summary>
        public const string MeasurementData_Month = "MeasurementData_Month";
        /// <summary>
        /// The measurement data_ date.
        /// </summary>
        public const string MeasurementData_Date = "MeasurementData_Date";
        /// <summary>
        /// The measurement data_ hour.
        /// </summary>
        public const string MeasurementData_Hour = "MeasurementData_Hour";
        /// <summary>
        /// The measurement data_ minute.
        /// </summary>
        public const string MeasurementData_Minute = "MeasurementData_Minute";
        /// <summary>
        /// The measurement data_ second.
        /// </summary>
        public const string MeasurementData_Second = "MeasurementData_Second";

        /// <summary>
        /// The user calibration_ year.
        /// </summary>
        public const string UserCalibration_Year = "UserCalibration_Year";
        /// <summary>
        /// The user calibration_ month.
        /// </summary>
        public const string UserCalibration_Month = "UserCalibration_Month";
        /// <summary>
        /// The user calibration_ date.
        /// </summary>
        public const string UserCalibration_Date = "UserCalibration_Date";
        /// <summary>
        /// The user calibration_ hour.
        /// </summary>
        public const string UserCalibration_Hour = "UserCalibration_Hour";
        /// <summary>
        /// The user calibration_ minute.
        /// </summary>
        public const string UserCalibration_Minute = "UserCalibration_Minute";
        /// <summary>
        /// The user calibration_ second.
        /// </summary>
        public const string UserCalibration_Second = "UserCalibration_Second";


        /// <summary>
        /// The user calibration meas data color space.
        /// </summary>
        public const string UserCalibrationMeasDataColorSpace = "UserCalibrationMeasDataColorSpace";
        /// <summary>
        /// The user calibration master color space.
        /// </summary>
        public const string UserCalibrationMasterColorSpace = "UserCalibrationMasterColorSpace";
        /// <summary>
        /// The user calibration meas data W.
        /// </summary>
        public const string UserCalibrationMeasDataW = "UserCalibrationMeasDataW";
        /// <summary>
        /// The user calibration meas data R.
        /// </summary>
        public const string UserCalibrationMeasDataR = "UserCalibrationMeasDataR";
        /// <summary>
        /// The user calibration meas data G.
        /// </summary>
        public const string UserCalibrationMeasDataG = "UserCalibrationMeasDataG";
        /// <summary>
        /// The user calibration meas data B.
        /// </summary>
        public const string UserCalibrationMeasDataB = "UserCalibrationMeasDataB";


        /// <summary>
        /// The user calibration master color value w.
        /// </summary>
        public const string UserCalibrationMasterColorValueW = "UserCalibrationMasterColorValueW";
        /// <summary>
        /// The user calibration master color value r.
        /// </summary>
        public const string UserCalibrationMasterColorValueR = "UserCalibrationMasterColorValueR";
        /// <summary>
        /// The user calibration master color value g.
        /// </summary>
        public const string UserCalibrationMasterColorValueG = "UserCalibrationMasterColorValueG";
        /// <summary>
        /// The user calibration master color value b.
        /// </summary>
        public const string UserCalibrationMasterColorValueB = "UserCalibrationMasterColorValueB";


        /// <summary>
        /// The user calibration master value wx.
        /// </summary>
        public const string UserCalibrationMasterValueWX = "UserCalibrationMasterValueWX";
        /// <summary>
        /// The user calibration master value wy.
        /// </summary>
        public const string UserCalibrationMasterValueWY = "UserCalibrationMasterValueWY";
        /// <summary>
        /// The user calibration master value WZ.
        /// </summary>
        public const string UserCalibrationMasterValueWZ = "UserCalibrationMasterValueWZ";
        /// <summary>
        /// The user calibration master value R X.
        /// </summary>
        public const string UserCalibrationMasterValueRX = "UserCalibrationMasterValueRX";
        /// <summary>
        /// The user calibration master value R Y.
        /// </summary>
        public const string UserCalibrationMasterValueRY = "UserCalibrationMasterValueRY";
        /// <summary>
        /// The user calibration master value R Z.
        /// </summary>
        public const string UserCalibrationMasterValueRZ = "UserCalibrationMasterValueRZ";
        /// <summary>
        /// The user calibration master value G X.
        /// </summary>
        public const string UserCalibrationMasterValueGX = "UserCalibrationMasterValueGX";
        /// <summary>
        /// The user calibration master value G Y.
        /// </summary>
        public const string UserCalibrationMasterValueGY = "UserCalibrationMasterValueGY";
        /// <summary>
        /// The user calibration master value G Z.
        /// </summary>
        public const string UserCalibrationMasterValueGZ = "UserCalibrationMasterValueGZ";
        /// <summary>
        /// The user calibration master value b X.
        /// </summary>
        public const string UserCalibrationMasterValueBX = "UserCalibrationMasterValueBX";
        /// <summary>
        /// The user calibration master value B Y.
        /// </summary>
        public const string UserCalibrationMasterValueBY = "UserCalibrationMasterValueBY";
        /// <summary>
        /// The user calibration master value B Z.
        /// </summary>
        public const string UserCalibrationMasterValueBZ = "UserCalibrationMasterValueBZ";



        /// <summary>
        /// The target set_ year.
        /// </summary>
        public const string TargetSet_Year = "TargetSet_Year";
        /// <summary>
        /// The target set_ month.
        /// </summary>
        public const string TargetSet_Month = "TargetSet_Month";
        /// <summary>
        /// The target set_ date.
        /// </summary>
        public const string TargetSet_Date = "TargetSet_Date";
        /// <summary>
        /// The target set_ hour.
        /// </summary>
        public const string TargetSet_Hour = "TargetSet_Hour";
        /// <summary>
        /// The target set_ minute.
        /// </summary>
        public const string TargetSet_Minute = "TargetSet_Minute";
        /// <summary>
        /// The target set_ second.
        /// </summary>
        public const string TargetSet_Second = "TargetSet_Second";


        /// <summary>
        /// The observer.
        /// </summary>
        public const string Observer = "Observer"; 

        /// <summary>
        /// The firmware virsion.
        /// </summary>
        public const string FirmwareVirsion = "FirmwareVirsion"; 

        /// <summary>
        /// The history power key times.
        /// </summary>
        public const string HistoryPowerKeyTimes = "HistoryPowerKeyTimes";
        /// <summary>
        /// The history meas key times.
        /// </summary>
        public const string HistoryMeasKeyTimes = "HistoryMeasKeyTimes";
        /// <summary>
        /// The history menu key times.
        /// </summary>
        public const string HistoryMenuKeyTimes = "HistoryMenuKeyTimes";
        /// <summary>
        /// The history esc key times.
        /// </summary>
        public const string HistoryEscKeyTimes = "HistoryEscKeyTimes";
        /// <summary>
        /// The history save key times.
        /// </summary>
        public const string HistorySaveKeyTimes = "HistorySaveKeyTimes";
        /// <summary>
        /// The history info key times.
        /// </summary>
        public const string HistoryInfoKeyTimes = "HistoryInfoKeyTimes";
        /// <summary>
        /// The history color key times.
        /// </summary>
        public const string HistoryColorKeyTimes = "HistoryColorKeyTimes";
        /// <summary>
        /// The history backlight key times.
        /// </summary>
        public const string HistoryBacklightKeyTimes = "HistoryBacklightKeyTimes";
        /// <summary>
        /// The history up key times.
        /// </summary>
        public const string HistoryUpKeyTimes = "HistoryUpKeyTimes";
        /// <summary>
        /// The history down key times.
        /// </summary>
        public const string HistoryDownKeyTimes = "HistoryDownKeyTimes";
        /// <summary>
        /// The history left key times.
        /// </summary>
        public const string HistoryLeftKeyTimes = "HistoryLeftKeyTimes";
        /// <summary>
        /// The history right key times.
        /// </summary>
        public const string HistoryRightKeyTimes = "HistoryRightKeyTimes";
        /// <summary>
        /// The history enter key times.
        /// </summary>
        public const string HistoryEnterKeyTimes = "HistoryEnterKeyTimes";



        /// <summary>
        /// The initial start up_ year.
        /// </summary>
        public const string InitialStartUp_Year = "InitialStartUp_Year";
        /// <summary>
        /// The initial start up_ month.
        /// </summary>
        public const string InitialStartUp_Month = "InitialStartUp_Month";
        /// <summary>
        /// The initial start up_ date.
        /// </summary>
        public const string InitialStartUp_Date = "InitialStartUp_Date";
        /// <summary>
        /// The initial start up_ hour.
        /// </summary>
        public const string InitialStartUp_Hour = "InitialStartUp_Hour";
        /// <summary>
        /// The initial start up_ minute.
        /// </summary>
        public const string InitialStartUp_Minute = "InitialStartUp_Minute";
        /// <summary>
        /// The initial start up_ second.
        /// </summary>
        public const string InitialStartUp_Second = "InitialStartUp_Second";



        /// <summary>
        /// The level calibration value.
        /// </summary>
        public const string LevelCalibrationValue = "LevelCalibrationValue";
        /// <summary>
        /// The range calibration value.
        /// </summary>
        public const string RangeCalibrationValue = "RangeCalibrationValue";



        /// <summary>
        /// The factory calibration_ year.
        /// </summary>
        public const string FactoryCalibration_Year = "FactoryCalibration_Year";
        /// <summary>
        /// The factory calibration_ month.
        /// </summary>
        public const string FactoryCalibration_Month = "FactoryCalibration_Month";
        /// <summary>
        /// The factory calibration_ date.
        /// </summary>
        public const string FactoryCalibration_Date = "FactoryCalibration_Date";
        /// <summary>
        /// The factory calibration_ hour.
        /// </summary>
        public const string FactoryCalibration_Hour = "FactoryCalibration_Hour";
        /// <summary>
        /// The factory calibration_ minute.
        /// </summary>
        public const string FactoryCalibration_Minute = "FactoryCalibration_Minute";
        /// <summary>
        /// The factory calibration_ second.
        /// </summary>
        public const string FactoryCalibration_Second = "FactoryCalibration_Second";



        /// <summary>
        /// The target no1 availability.
        /// </summary>
        public const string TargetNo1Availability = "TargetNo1Availability";
        /// <summary>
        /// The target no2 availability.
        /// </summary>
        public const string TargetNo2Availability = "TargetNo2Availability";
        /// <summary>
        /// The target no3 availability.
        /// </summary>
        public const string TargetNo3Availability = "TargetNo3Availability";
        /// <summary>
        /// The target no4 availability.
        /// </summary>
        public const string TargetNo4Availability = "TargetNo4Availability";
        /// <summary>
        /// The target no5 availability.
        /// </summary>
        public const string TargetNo5Availability = "TargetNo5Availability";
        /// <summary>
        /// The target no6 availability.
        /// </summary>
        public const string TargetNo6Availability = "TargetNo6Availability";
        /// <summary>
        /// The target no7 availability.
        /// </summary>
        public const string TargetNo7Availability = "TargetNo7Availability";
        /// <summary>
        /// The target no8 availability.
        /// </summary>
        public const string TargetNo8Availability = "TargetNo8Availability";
        /// <summary>
        /// The target no9 availability.
        /// </summary>
        public const string TargetNo9Availability = "TargetNo9Availability";
        /// <summary>
        /// The target no10 availability.
        /// </summary>
        public const string TargetNo10Availability = "TargetNo10Availability";

        /// <summary>
        /// The user calibration no1 availability.
        /// </summary>
        public const string UserCalibrationNo1Availability = "UserCalibrationNo1Availability";
        /// <summary>
        /// The user calibration no2 availability.
        /// </summary>
        public const string UserCalibrationNo2Availability = "UserCalibrationNo2Availability";
        /// <summary>
        /// The user calibration no3 availability.
        /// </summary>
        public const string UserCalibrationNo3Availability = "UserCalibrationNo3Availability";
        /// <summary>
        /// The user calibration no4 availability.
        /// </summary>
        public const string UserCalibrationNo4Availability = "UserCalibrationNo4Availability";
        /// <summary>
        /// The user calibration no5 availability.
        /// </summary>
        public const string UserCalibrationNo5Availability = "UserCalibrationNo5Availability";
        /// <summary>
        /// The user calibration no6 availability.
        /// </summary>
        public const string UserCalibrationNo6Availability = "UserCalibrationNo6Availability";
        /// <summary>
        /// The user calibration no7 availability.
        /// </summary>
        public const string UserCalibrationNo7Availability = "UserCalibrationNo7Availability";
        /// <summary>
        /// The user calibration no8 availability.
        /// </summary>
        public const string UserCalibrationNo8Availability = "UserCalibrationNo8Availability";
        /// <summary>
        /// The user calibration no9 availability.
        /// </summary>
        public const string UserCalibrationNo9Availability = "UserCalibrationNo9Availability";
        /// <summary>
        /// The user calibration no10 availability.
        /// </summary>
        public const string UserCalibrationNo10Availability = "UserCalibrationNo10Availability";

	}
}
