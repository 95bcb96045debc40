/*
 * Holds the full set of operation keys as public const strings, one per instrument operation, with
 * every value spelled exactly like its identifier. The class has no state or behavior, and callers
 * read the fields directly. Because the fields are const, the compiler copies each value into the
 * calling code, so a changed value only reaches another assembly after that assembly is rebuilt.
 * Being compile-time constants, the fields can also serve as switch case labels or attribute
 * arguments. Most settings come in SET_/GET_ pairs that differ only in that prefix, which keeps
 * the two values of each pair distinct.
 */
namespace Selretec.Constants
{
    /// <summary>
    /// Static, so it cannot be instantiated or inherited; it only groups the values under one name.
    /// </summary>
    public static class FunctionalityConstant
    {
        /// <summary>
        /// The connect and disconnect keys come first. The SIMPLE_ prefix keeps
        /// SIMPLE_DEVICE_DISCONNECT a separate value from DEVICE_DISCONNECT, so exact string
        /// comparison never treats the two as equal.
        /// </summary>
        public const string COMMON_CONNECT = "COMMON_CONNECT";
        public const string DEVICE_CONNECT = "DEVICE_CONNECT";
        public const string DEVICE_DISCONNECT = "DEVICE_DISCONNECT";
        public const string SIMPLE_DEVICE_DISCONNECT = "SIMPLE_DEVICE_DISCONNECT";
        /// <summary>
        /// MEASURE_SAMPLE and MEASURE_TARGET each have _AVERAGE, _INT_AVG and _INTERVAL variants,
        /// and only the suffix separates them. A dictionary or switch keyed on these values
        /// therefore needs one entry per variant: four for sample and four for target.
        /// </summary>
        public const string MEASURE_SAMPLE = "MEASURE_SAMPLE";
        public const string MEASURE_SAMPLE_AVERAGE = "MEASURE_SAMPLE_AVERAGE";
        public const string MEASURE_SAMPLE_INT_AVG = "MEASURE_SAMPLE_INT_AVG";
        public const string MEASURE_SAMPLE_INTERVAL = "MEASURE_SAMPLE_INTERVAL";
        public const string MEASURE_TARGET = "MEASURE_TARGET";
        public const string MEASURE_TARGET_AVERAGE = "MEASURE_TARGET_AVERAGE";
        public const string MEASURE_TARGET_INT_AVG = "MEASURE_TARGET_INT_AVG";
        public const string MEASURE_TARGET_INTERVAL = "MEASURE_TARGET_INTERVAL";
        /// <summary>
        /// The REMOTE_ keys mirror the plain target and sample measure keys and add an
        /// enable/disable pair for the mode itself; GET_REMOTE_MODE further down is a separate
        /// value for reading that mode.
        /// </summary>
        public const string REMOTE_MEASURE_TARGET = "REMOTE_MEASURE_TARGET";
        public const string REMOTE_MEASURE_SAMPLE = "REMOTE_MEASURE_SAMPLE";
        public const string REMOTE_MODE_DISABLE = "REMOTE_MODE_DISABLE";
        public const string REMOTE_MODE_ENABLE = "REMOTE_MODE_ENABLE";
        /// <summary>
        /// These two share their names with IDS_OBJ_UPLOAD_TARGET and IDS_OBJ_UPLOAD_SAMPLE in
        /// ObjectIdConstant, but the strings differ, so neither can stand in for the other in a
        /// string comparison.
        /// </summary>
        public const string UPLOAD_TARGET = "UPLOAD_TARGET";
        public const string UPLOAD_SAMPLE = "UPLOAD_SAMPLE";
        public const string WHITE_CALIBRATION = "WHITE_CALIBRATION";
        public const string ZERO_CALIBRATION = "ZERO_CALIBRATION";
        /// <summary>
        /// OBSERVER_ILLUMINANT is its own combined value, separate from the SET_/GET_OBSERVER and
        /// SET_/GET_ILLUMINANT pairs below.
        /// </summary>
        public const string OBSERVER_ILLUMINANT = "OBSERVER_ILLUMINANT";
        /// <summary>
        /// The _ALL_DATA suffix makes this a different value from GET_COLOR_VALUE_CALIB_COEF
        /// further down. A StartsWith("GET_COLOR_VALUE_CALIB_COEF") test would match both, so only
        /// exact equality separates them.
        /// </summary>
        public const string GET_COLOR_VALUE_CALIB_COEF_ALL_DATA = "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA";
        public const string GET_REMOTE_MODE = "GET_REMOTE_MODE";
        public const string GET_DEVICE_LIST = "GET_DEVICE_LIST";
        /// <summary>
        /// From here through GET_COLOR_DISP_DIGIT the settings run in SET_/GET_ pairs, SET_ first,
        /// and each pair shares a stem; for example, SET_OBSERVER and GET_OBSERVER share OBSERVER.
        /// </summary>
        public const string SET_TRIGGER_ONOFF = "SET_TRIGGER_ONOFF";
        public const string GET_TRIGGER_ONOFF = "GET_TRIGGER_ONOFF";
        public const string SET_TOGGLE_ONOFF = "SET_TOGGLE_ONOFF";
        public const string GET_TOGGLE_ONOFF = "GET_TOGGLE_ONOFF";
        public const string SET_OBSERVER = "SET_OBSERVER";
        public const string GET_OBSERVER = "GET_OBSERVER";
        public const string SET_ILLUMINANT = "SET_ILLUMINANT";
        public const string GET_ILLUMINANT = "GET_ILLUMINANT";
        public const string SET_DISPLAY_TYPE = "SET_DISPLAY_TYPE";
        public const string GET_DISPLAY_TYPE = "GET_DISPLAY_TYPE";
        public const string SET_COLOR_MODE = "SET_COLOR_MODE";
        public const string GET_COLOR_MODE = "GET_COLOR_MODE";
        public const string SET_MEASUREMENT_TIME = "SET_MEASUREMENT_TIME";
        public const string GET_MEASUREMENT_TIME = "GET_MEASUREMENT_TIME";
        public const string SET_MEASUREMENT_MODE = "SET_MEASUREMENT_MODE";
        public const string GET_MEASUREMENT_MODE = "GET_MEASUREMENT_MODE";
        public const string SET_SYNC_MODE = "SET_SYNC_MODE";
        public const string GET_SYNC_MODE = "GET_SYNC_MODE";
        public const string SET_CLOSE_UP_LENS = "SET_CLOSE_UP_LENS";
        public const string GET_CLOSE_UP_LENS = "GET_CLOSE_UP_LENS";
        public const string SET_CONVERTER_LENS = "SET_CONVERTER_LENS";
        public const string GET_CONVERTER_LENS = "GET_CONVERTER_LENS";
        public const string SET_SPECULAR_COMPONENT = "SET_SPECULAR_COMPONENT";
        public const string GET_SPECULAR_COMPONENT = "GET_SPECULAR_COMPONENT";
        public const string SET_MEASUREMENT_AREA = "SET_MEASUREMENT_AREA";
        public const string GET_MEASUREMENT_AREA = "GET_MEASUREMENT_AREA";
        public const string SET_LUMINANCE_UNIT = "SET_LUMINANCE_UNIT";
        public const string GET_LUMINANCE_UNIT = "GET_LUMINANCE_UNIT";
        public const string SET_PEAK_VALLEY = "SET_PEAK_VALLEY";
        public const string GET_PEAK_VALLEY = "GET_PEAK_VALLEY";
        public const string SET_DATA_SAVE_MODE = "SET_DATA_SAVE_MODE";
        public const string GET_DATA_SAVE_MODE = "GET_DATA_SAVE_MODE";
        public const string SET_COLOR_DISP_DIGIT = "SET_COLOR_DISP_DIGIT";
        public const string GET_COLOR_DISP_DIGIT = "GET_COLOR_DISP_DIGIT";
        /// <summary>
        /// GET_CALIBRATION_STATUS stands alone. The color-value calibration group after it puts
        /// DELETE_, SET_, CALC_, CALC_AND_SET_ and GET_ on the COLOR_VALUE_CALIB stem, while
        /// SET_USER_CALIB_COEF uses a different stem.
        /// </summary>
        public const string GET_CALIBRATION_STATUS = "GET_CALIBRATION_STATUS";
        public const string DELETE_COLOR_VALUE_CALIB_DATA = "DELETE_COLOR_VALUE_CALIB_DATA";
        public const string SET_USER_CALIB_COEF = "SET_USER_CALIB_COEF";
        public const string SET_COLOR_VALUE_CALIB_COEF = "SET_COLOR_VALUE_CALIB_COEF";
        /// <summary>
        /// The string ends with the whole of SET_COLOR_VALUE_CALIB_COEF, so an EndsWith or Contains
        /// check for that key also matches this one.
        /// </summary>
        public const string CALC_AND_SET_COLOR_VALUE_CALIB_COEF = "CALC_AND_SET_COLOR_VALUE_CALIB_COEF";
        public const string GET_COLOR_VALUE_CALIB_COEF = "GET_COLOR_VALUE_CALIB_COEF";
        public const string CALC_COLOR_VALUE_CALIB_COEF = "CALC_COLOR_VALUE_CALIB_COEF";
        public const string GET_SAMPLE_COLOR_VALUE_CALIB_DATA = "GET_SAMPLE_COLOR_VALUE_CALIB_DATA";
        /// <summary>
        /// These are four distinct values. Because "SET_CCF" is a leading substring of
        /// "SET_CCF_ONOFF" (and likewise for GET_), only exact equality tells each pair apart.
        /// </summary>
        public const string SET_CCF = "SET_CCF";
        public const string GET_CCF = "GET_CCF";
        public const string SET_CCF_ONOFF = "SET_CCF_ONOFF";
        public const string GET_CCF_ONOFF = "GET_CCF_ONOFF";
        /// <summary>
        /// The keys from MEASURE through STOP_MEASUREMENT name the steps of a measurement run:
        /// START_, the POLLING_ keys, the READ_LATEST_ family and STOP_. Their order here is
        /// declaration order only and enforces no call sequence.
        /// </summary>
        public const string MEASURE = "MEASURE";
        public const string START_MEASUREMENT = "START_MEASUREMENT";
        /// <summary>
        /// POLLING_MEASUREMENT is a leading substring of POLLING_MEASUREMENT_STATUS on the next
        /// line.
        /// </summary>
        public const string POLLING_MEASUREMENT = "POLLING_MEASUREMENT";
        public const string POLLING_MEASUREMENT_STATUS = "POLLING_MEASUREMENT_STATUS";
        /// <summary>
        /// READ_LATEST_DATA begins each of the three READ_LATEST_DATA_ variants after it, so
        /// StartsWith("READ_LATEST_DATA") matches four values. READ_LATEST_NON_USER_CALIBRATED_DATA
        /// does not share that prefix.
        /// </summary>
        public const string READ_LATEST_DATA = "READ_LATEST_DATA";
        public const string READ_LATEST_DATA_INCLUDE_TARGET = "READ_LATEST_DATA_INCLUDE_TARGET";
        public const string READ_LATEST_DATA_INCLUDE_CONDITION = "READ_LATEST_DATA_INCLUDE_CONDITION";
        public const string READ_LATEST_DATA_ALL_COLOR_SPACE = "READ_LATEST_DATA_ALL_COLOR_SPACE";
        public const string READ_LATEST_NON_USER_CALIBRATED_DATA = "READ_LATEST_NON_USER_CALIBRATED_DATA";
        public const string STOP_MEASUREMENT = "STOP_MEASUREMENT";
        /// <summary>
        /// CALC_COLOR_DIFFERENCE stands alone. Target data then has WRITE_, READ_ and DELETE_ keys,
        /// plus READ_TARGET_INPUT_DATA as a distinct read.
        /// </summary>
        public const string CALC_COLOR_DIFFERENCE = "CALC_COLOR_DIFFERENCE";
        public const string WRITE_TARGET_DATA = "WRITE_TARGET_DATA";
        public const string READ_TARGET_DATA = "READ_TARGET_DATA";
        public const string READ_TARGET_INPUT_DATA = "READ_TARGET_INPUT_DATA";
        public const string DELETE_TARGET_DATA = "DELETE_TARGET_DATA";
        /// <summary>
        /// READ_SAMPLE_DATA starts the _INCLUDE_TARGET, _INCLUDE_CONDITION and _ALL_COLOR_SPACE
        /// variants, which use the same three suffixes as READ_LATEST_DATA. READ_RANGE_SAMPLE_DATA
        /// puts RANGE mid-name and shares no prefix with it.
        /// </summary>
        public const string READ_SAMPLE_DATA = "READ_SAMPLE_DATA";
        public const string READ_RANGE_SAMPLE_DATA = "READ_RANGE_SAMPLE_DATA";
        public const string READ_SAMPLE_DATA_INCLUDE_TARGET = "READ_SAMPLE_DATA_INCLUDE_TARGET";
        public const string READ_SAMPLE_DATA_INCLUDE_CONDITION = "READ_SAMPLE_DATA_INCLUDE_CONDITION";
        public const string READ_SAMPLE_DATA_ALL_COLOR_SPACE = "READ_SAMPLE_DATA_ALL_COLOR_SPACE";
        public const string DELETE_SAMPLE_DATA = "DELETE_SAMPLE_DATA";
        public const string GET_DEVICE_STORED_DATA_NUM = "GET_DEVICE_STORED_DATA_NUM";
        public const string GET_NO_OF_SAMPLE_DATA = "GET_NO_OF_SAMPLE_DATA";
        public const string GET_SAMPLE_MEASUREMENT_DATE = "GET_SAMPLE_MEASUREMENT_DATE";
        /// <summary>
        /// GET_SDK_VERSION has no SET_ partner. The device-level settings that follow run in
        /// SET_/GET_ pairs through GET_PERIODIC_CALIB_NOTIFY.
        /// </summary>
        public const string GET_SDK_VERSION = "GET_SDK_VERSION";
        public const string SET_BACK_LIGHT_ONOFF = "SET_BACK_LIGHT_ONOFF";
        public const string GET_BACK_LIGHT_ONOFF = "GET_BACK_LIGHT_ONOFF";
        public const string SET_DATE_TIME = "SET_DATE_TIME";
        public const string GET_DATE_TIME = "GET_DATE_TIME";
        public const string SET_DISPLAY_LANGUAGE = "SET_DISPLAY_LANGUAGE";
        public const string GET_DISPLAY_LANGUAGE = "GET_DISPLAY_LANGUAGE";
        public const string SET_DATE_FORMAT = "SET_DATE_FORMAT";
        public const string GET_DATE_FORMAT = "GET_DATE_FORMAT";
        public const string SET_AUTO_POWER_OFF = "SET_AUTO_POWER_OFF";
        public const string GET_AUTO_POWER_OFF = "GET_AUTO_POWER_OFF";
        public const string SET_PERIODIC_CALIB_NOTIFY = "SET_PERIODIC_CALIB_NOTIFY";
        public const string GET_PERIODIC_CALIB_NOTIFY = "GET_PERIODIC_CALIB_NOTIFY";
        public const string GET_DEVICE_INFO = "GET_DEVICE_INFO";
        /// <summary>
        /// The current-channel selectors for targets and color-value calibration; the matching
        /// GET_AVAILABLE_ keys appear near the end.
        /// </summary>
        public const string SET_CURRENT_TARGET_CH = "SET_CURRENT_TARGET_CH";
        public const string GET_CURRENT_TARGET_CH = "GET_CURRENT_TARGET_CH";
        public const string SET_CURRENT_COLOR_VALUE_CALIB_CH = "SET_CURRENT_COLOR_VALUE_CALIB_CH";
        public const string GET_CURRENT_COLOR_VALUE_CALIB_CH = "GET_CURRENT_COLOR_VALUE_CALIB_CH";
        public const string READ_DISPLAY_VALUE = "READ_DISPLAY_VALUE";
        public const string SET_BACK_LIGHT_LEVEL = "SET_BACK_LIGHT_LEVEL";
        public const string GET_BACK_LIGHT_LEVEL = "GET_BACK_LIGHT_LEVEL";
        public const string GET_INSTRUMENT_STATUS = "GET_INSTRUMENT_STATUS";
        /// <summary>
        /// This pair is declared GET_ first, the reverse of the other pairs; declaration order has
        /// no effect on the values.
        /// </summary>
        public const string GET_COLOR_MODE_DISPLAY_ONOFF = "GET_COLOR_MODE_DISPLAY_ONOFF";
        public const string SET_COLOR_MODE_DISPLAY_ONOFF = "SET_COLOR_MODE_DISPLAY_ONOFF";
        public const string SET_MAINTENANCE_INFO = "SET_MAINTENANCE_INFO";
        public const string GET_MAINTENANCE_INFO = "GET_MAINTENANCE_INFO";
        public const string SET_INSTRUMENT_ALL_SETTINGS = "SET_INSTRUMENT_ALL_SETTINGS";
        public const string GET_INSTRUMENT_ALL_SETTINGS = "GET_INSTRUMENT_ALL_SETTINGS";
        public const string SET_SUPPORT_MEMO = "SET_SUPPORT_MEMO";
        public const string GET_SUPPORT_MEMO = "GET_SUPPORT_MEMO";
        public const string CALC_COLOR_VALUE = "CALC_COLOR_VALUE";
        public const string GET_AVAILABLE_TARGET_CH = "GET_AVAILABLE_TARGET_CH";
        public const string GET_AVAILABLE_COLOR_VALUE_CALIB_CH = "GET_AVAILABLE_COLOR_VALUE_CALIB_CH";
        /// <summary>
        /// POLLING_MEAS_STATUS_AND_EXISTENCE abbreviates MEAS where POLLING_MEASUREMENT_STATUS
        /// spells it out, so the two are unrelated strings and neither is a prefix of the other.
        /// </summary>
        public const string POLLING_MEAS_STATUS_AND_EXISTENCE = "POLLING_MEAS_STATUS_AND_EXISTENCE";
        public const string POLLING_UPLOADED_LATEST_MEAS_DATA = "POLLING_UPLOADED_LATEST_MEAS_DATA";
    }
}
