/*
 * Maps each functionality name to the ordered list of device response fields that the CS100P
 * process flows copy into their return dictionary. A flow looks its list up by
 * FunctionalitySetting.FunctionalityName and walks it in order. It copies only the names present
 * in the device response, so a list may name fields that a given reply lacks.
 * GetDataGenericProcessFlow checks ContainsKey first and falls back to copying the whole response
 * for names missing here. The colour-mode, colour-mode-display and calibration all-data flows use
 * the indexer directly, so an absent name throws KeyNotFoundException there.
 */
using System.Collections.Generic;

namespace Selretec.Instrument.CS100P
{
    /// <summary>
    /// A single static table shared by every flow. The lists are the same instances on every
    /// lookup, so a caller that modified one would change it for all later requests. Keys use the
    /// default Dictionary comparer, which is ordinal and case-sensitive: "GET_CCF" matches but
    /// "get_ccf" does not.
    /// </summary>
    public static class FunctionalityParameterDictionary
    {
        /// <summary>
        /// No list may repeat a name or contain DeviceStatus or ResponseCode, because the flows add
        /// these names with Dictionary.Add after those two status keys, and a repeated key throws
        /// ArgumentException. Some entries share identical lists: READ_LATEST_DATA,
        /// READ_LATEST_DATA_ALL_COLOR_SPACE, READ_SAMPLE_DATA and READ_SAMPLE_DATA_ALL_COLOR_SPACE
        /// each name the six MeasurementData date parts plus X, Y and Z. The INCLUDE_CONDITION
        /// lists extend the INCLUDE_TARGET lists with measurement-condition, user-calibration and
        /// CCF fields. GetDataGenericProcessFlow rescales values by name, so renaming
        /// SynchronizingFrequency, ManualMeasurementTime or a *_Year entry changes which values get
        /// converted.
        /// </summary>
        public static Dictionary<string, List<string>> functionalityParamNameDict =
            new Dictionary<string, List<string>>()
            {
                {
                    "READ_LATEST_DATA",new List<string>(){"MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z"}
                },
                {
                    "READ_LATEST_DATA_INCLUDE_TARGET",new List<string>(){
                        "MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z",
                            "TargetSet_Year",
                            "TargetSet_Month",
                            "TargetSet_Date",
                            "TargetSet_Hour",
                            "TargetSet_Minute",
                            "TargetSet_Second",
                            "TargetDataName",
                            "TargetNo",
                            "TargetValueX",
                            "TargetValueY",
                            "TargetValueZ"}

                },
                {
                    "READ_LATEST_DATA_INCLUDE_CONDITION",new List<string>(){
                            "MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z",
                            "TargetSet_Year",
                            "TargetSet_Month",
                            "TargetSet_Date",
                            "TargetSet_Hour",
                            "TargetSet_Minute",
                            "TargetSet_Second",
                            "TargetDataName",
                            "TargetNo",
                            "TargetValueX",
                            "TargetValueY",
                            "TargetValueZ",
                            "MeasurementTimeMode",
                            "ManualMeasurementTime",
                            "PeakValley",
                            "SynchronizingMode",
                            "SynchronizingFrequency",
                            "CloseUpLens",
                            "ConverterLens",
                            "UserCalibration_Year",
                            "UserCalibration_Month",
                            "UserCalibration_Date",
                            "UserCalibration_Hour",
                            "UserCalibration_Minute",
                            "UserCalibration_Second",
                            "UserCalibrationNo",
                            "UserCalibrationDataName",
                            "UserCalibrationType",
                            "UserCalibrationCoefficientX1",
                            "UserCalibrationCoefficientX2",
                            "UserCalibrationCoefficientX3",
                            "UserCalibrationCoefficientY1",
                            "UserCalibrationCoefficientY2",
                            "UserCalibrationCoefficientY3",
                            "UserCalibrationCoefficientZ1",
                            "UserCalibrationCoefficientZ2",
                            "UserCalibrationCoefficientZ3",
                            "CCFMode",
                            "CCFCoefficient"}
                },
                {
                    "READ_LATEST_DATA_ALL_COLOR_SPACE",new List<string>()
                    {"MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z"
                    }
                },
                {
                    "READ_LATEST_NON_USER_CALIBRATED_DATA",new List<string>()
                    {"MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "NonUserCalibratedX",
                            "NonUserCalibratedY",
                            "NonUserCalibratedZ"
                    }
                },
                {
                    "READ_SAMPLE_DATA",new List<string>()
                    {"MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z"
                    }
                },
                {
                    "READ_SAMPLE_DATA_INCLUDE_TARGET",new List<string>(){
                        "MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z",
                            "TargetSet_Year",
                            "TargetSet_Month",
                            "TargetSet_Date",
                            "TargetSet_Hour",
                            "TargetSet_Minute",
                            "TargetSet_Second",
                            "TargetDataName",
                            "TargetNo",
                            "TargetValueX",
                            "TargetValueY",
                            "TargetValueZ"}

                },
                {
                    "READ_SAMPLE_DATA_INCLUDE_CONDITION",new List<string>(){
                            "MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z",
                            "TargetSet_Year",
                            "TargetSet_Month",
                            "TargetSet_Date",
                            "TargetSet_Hour",
                            "TargetSet_Minute",
                            "TargetSet_Second",
                            "TargetDataName",
                            "TargetNo",
                            "TargetValueX",
                            "TargetValueY",
                            "TargetValueZ",
                            "MeasurementTimeMode",
                            "ManualMeasurementTime",
                            "PeakValley",
                            "SynchronizingMode",
                            "SynchronizingFrequency",
                            "CloseUpLens",
                            "ConverterLens",
                            "UserCalibration_Year",
                            "UserCalibration_Month",
                            "UserCalibration_Date",
                            "UserCalibration_Hour",
                            "UserCalibration_Minute",
                            "UserCalibration_Second",
                            "UserCalibrationNo",
                            "UserCalibrationDataName",
                            "UserCalibrationType",
                            "UserCalibrationCoefficientX1",
                            "UserCalibrationCoefficientX2",
                            "UserCalibrationCoefficientX3",
                            "UserCalibrationCoefficientY1",
                            "UserCalibrationCoefficientY2",
                            "UserCalibrationCoefficientY3",
                            "UserCalibrationCoefficientZ1",
                            "UserCalibrationCoefficientZ2",
                            "UserCalibrationCoefficientZ3",
                            "CCFMode",
                            "CCFCoefficient"}
                },
                {
                    "READ_SAMPLE_DATA_ALL_COLOR_SPACE",new List<string>()
                    {"MeasurementData_Year",
                            "MeasurementData_Month",
                            "MeasurementData_Date",
                            "MeasurementData_Hour",
                            "MeasurementData_Minute",
                            "MeasurementData_Second",
                            "X",
                            "Y",
                            "Z"
                    }
                },
                {
                    "READ_TARGET_DATA",new List<string>()
                    {"TargetSet_Year",
                            "TargetSet_Month",
                            "TargetSet_Date",
                            "TargetSet_Hour",
                            "TargetSet_Minute",
                            "TargetSet_Second",
                            "TargetDataName",
                            "TargetValueX",
                            "TargetValueY",
                            "TargetValueZ"
                    }
                },
                {
                    "READ_TARGET_INPUT_DATA",new List<string>()
                    {"TargetSet_Year",
                            "TargetSet_Month",
                            "TargetSet_Date",
                            "TargetSet_Hour",
                            "TargetSet_Minute",
                            "TargetSet_Second",
                            "TargetDataName",
                            "TargetColorSpace",
                            "TargetColorValue",
                            "TargetValueX",
                            "TargetValueY",
                            "TargetValueZ"
                    }
                },
                {
                    "GET_COLOR_VALUE_CALIB_COEF",new List<string>()
                    {"UserCalibration_Year",
                            "UserCalibration_Month",
                            "UserCalibration_Date",
                            "UserCalibration_Hour",
                            "UserCalibration_Minute",
                            "UserCalibration_Second",
                            "UserCalibrationDataName",
                            "UserCalibrationType",
                            "UserCalibrationCoefficientX1",
                            "UserCalibrationCoefficientX2",
                            "UserCalibrationCoefficientX3",
                            "UserCalibrationCoefficientY1",
                            "UserCalibrationCoefficientY2",
                            "UserCalibrationCoefficientY3",
                            "UserCalibrationCoefficientZ1",
                            "UserCalibrationCoefficientZ2",
                            "UserCalibrationCoefficientZ3"
                    }
                },
                {
                    "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA",new List<string>()
                    {"UserCalibration_Year",
                            "UserCalibration_Month",
                            "UserCalibration_Date",
                            "UserCalibration_Hour",
                            "UserCalibration_Minute",
                            "UserCalibration_Second",
                            "UserCalibrationDataName",
                            "UserCalibrationType",
                            "UserCalibrationMeasDataColorSpace",
                            "UserCalibrationMeasDataW",
                            "UserCalibrationMeasDataR",
                            "UserCalibrationMeasDataG",
                            "UserCalibrationMeasDataB",
                             "UserCalibrationMasterColorSpace",
                            "UserCalibrationMasterColorValueW",
                            "UserCalibrationMasterColorValueR",
                            "UserCalibrationMasterColorValueG",
                            "UserCalibrationMasterColorValueB",
                            "UserCalibrationCoefficientX1",
                            "UserCalibrationCoefficientX2",
                            "UserCalibrationCoefficientX3",
                            "UserCalibrationCoefficientY1",
                            "UserCalibrationCoefficientY2",
                            "UserCalibrationCoefficientY3",
                            "UserCalibrationCoefficientZ1",
                            "UserCalibrationCoefficientZ2",
                            "UserCalibrationCoefficientZ3",
                            "LuminanceUnit"
                    }
                },
                {
                    "GET_PEAK_VALLEY",new List<string>()
                    {"PeakValley"
                    }
                },
                {
                    "GET_DATA_SAVE_MODE",new List<string>()
                    {
                        "SaveMode"
                    }
                },
                {
                    "GET_MEASUREMENT_TIME",new List<string>()
                    {
                        "ManualMeasurementTime","MeasurementTimeMode"
                    }
                },
                {
                    "GET_SYNC_MODE",new List<string>()
                    {
                         "SynchronizingMode","SynchronizingFrequency"
                    }
                },
                {
                    "GET_CLOSE_UP_LENS",new List<string>()
                    {
                        "CloseUpLens"
                    }
                },
                {
                    "GET_CONVERTER_LENS",new List<string>()
                    {
                        "ConverterLens"
                    }
                },
                {
                    "GET_CURRENT_COLOR_VALUE_CALIB_CH",new List<string>()
                    {
                        "UserCalibrationNo"
                    }
                },
                {
                    "GET_CCF",new List<string>()
                    {
                        "CCFMode","CCFCoefficient"
                    }
                },
                {
                  "READ_DISPLAY_VALUE",new List<string>(){
                        "ColorSpace",
                        "DisplaySampleValue1",
                        "DisplaySampleValue2",
                        "DisplaySampleValue3",
                        "DisplayErrorValue"
                  }
                },
                {
                    "GET_BACK_LIGHT_ONOFF",new List<string>()
                    {
                        "BackLight"
                    }
                },
                {
                    "GET_BACK_LIGHT_LEVEL",new List<string>()
                    {
                        "BackLightLevel"
                    }
                },{
                    "GET_DATE_TIME",new List<string>(){
                        "Year","Month","Date","Hour","Minute","Second"
                    }
                },
                {
                    "GET_DATE_FORMAT",new List<string>(){
                    "DateFormat"}
                },
                {
                    "GET_TOGGLE_ONOFF",new List<string>(){
                    "ToggleMode"}
                },
                {
                    "GET_PERIODIC_CALIB_NOTIFY",new List<string>(){
                    "PeriodicCalibrationNotice"}
                },
                {
                    "GET_CURRENT_TARGET_CH",new List<string>(){
                    "TargetNo"}
                },
                {
                    "GET_DISPLAY_TYPE",new List<string>(){
                    "DisplayType"}
                },
                {
                    "GET_COLOR_MODE",new List<string>(){
                    "ColorSpace"}
                },
                {
                    "GET_COLOR_DISP_DIGIT",new List<string>(){
                    "DisplayDigit"}
                },
                {
                    "GET_LUMINANCE_UNIT",new List<string>(){
                    "LuminanceUnit"}
                },
                {
                    "GET_COLOR_MODE_DISPLAY_ONOFF",new List<string>(){
                    "ColorModeDisplay"}
                },
                {
                    "GET_AUTO_POWER_OFF",new List<string>(){
                    "AutoPowerOff"}
                },
                {
                    "POLLING_MEASUREMENT_STATUS",new List<string>(){
                    "MeasurementState","IsUploadedLatestMeasurementData"}
                },
                {
                    "GET_DEVICE_INFO",new List<string>(){
                        "SerialNo","ProductName","ProductCode","VariationCode","SoftMajorVersion","SoftMinorVersion","SoftFreeVersion","FactoryCalibration_Year","FactoryCalibration_Month","FactoryCalibration_Date","FactoryCalibration_Hour","FactoryCalibration_Minute","FactoryCalibration_Second","PeriodicCalibrationRecommendedDate","PeriodicCalibrationExpirationDate","Year","Month","Date","Hour","Minute","Second"}
                },
            };
    }
}
