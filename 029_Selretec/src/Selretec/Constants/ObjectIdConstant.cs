/*
 * Lists object-id keys as const strings. Most equal their identifiers, but a few do not, so
 * callers should reference the fields instead of retyping names.
 */
namespace Selretec.Constants
{
    public static class ObjectIdConstant
    {
        public const string IDS_OBJ_CALIBRATION = "IDS_OBJ_CALIBRATION";
        public const string IDS_OBJ_CONNECT = "IDS_OBJ_CONNECT";
        public const string IDS_OBJ_INSTRUMENTSTATUS = "IDS_OBJ_INSTRUMENTSTATUS";
        public const string IDS_OBJ_LASTCALIBRATION = "IDS_OBJ_LASTCALIBRATION";
        public const string IDS_OBJ_MEAS_OPTIONS = "IDS_OBJ_MEAS_OPTIONS";
        public const string IDS_OBJ_MEAS_SAMPLE = "IDS_OBJ_MEAS_SAMPLE";
        public const string IDS_OBJ_MEAS_TARGET = "IDS_OBJ_MEAS_TARGET";
        public const string IDS_OBJ_MEASUREMENT_SETTING = "IDS_OBJ_MEASUREMENT_SETTING";
        public const string IDS_OBJ_PERIODIC_CALIB = "IDS_OBJ_PERIODIC_CALIB";
        public const string IDS_OBJ_SAMPLE_PROPERTY = "IDS_OBJ_SAMPLE_PROPERTY";
        public const string IDS_OBJ_TARGET_PROPERTY = "IDS_OBJ_TARGET_PROPERTY";
        public const string IDS_OBJ_USERCOMSETTING = "IDS_OBJ_USERCOMSETTING";
        /// <summary>
        /// Unlike its neighbors, the value is userIdentity in camel case. Default string equality
        /// is case-sensitive, so "IDS_OBJ_USERIDENTITY" or "UserIdentity" would not match it.
        /// </summary>
        public const string IDS_OBJ_USERIDENTITY = "userIdentity";
        /// <summary>
        /// The value is inputSetting, and the identifier uses IDS_OBS_ where the rest use IDS_OBJ_,
        /// so a search for IDS_OBJ_ fields misses it.
        /// </summary>
        public const string IDS_OBS_INPUTSETTING = "inputSetting";
        public const string IDS_OBJ_VIEW_COMM_STATUS = "IDS_OBJ_VIEW_COMM_STATUS";
        public const string IDS_OBJ_VIEW_LIST_STATUS = "IDS_OBJ_VIEW_LIST_STATUS";
        public const string IDS_OBJ_WINDOW_DATALIST = "IDS_OBJ_WINDOW_DATALIST";
        public const string IDS_OBJ_WINDOW_DOCUMENT = "IDS_OBJ_WINDOW_DOCUMENT";
        public const string IDS_OBJ_REMOTECOMMAND = "IDS_OBJ_REMOTECOMMAND";
        /// <summary>
        /// Named and valued in Pascal case, unlike the upper-case IDS_OBJ_ entries around it.
        /// </summary>
        public const string IdsObjReturnValue = "IdsObjReturnValue";
        public const string IDS_OBJ_UPLOAD_SAMPLE = "IDS_OBJ_UPLOAD_SAMPLE";
        public const string IDS_OBJ_UPLOAD_TARGET = "IDS_OBJ_UPLOAD_TARGET";
        public const string IDS_OBJ_CALCULATE_COLOR_INPUT = "IDS_OBJ_CALCULATE_COLOR_INPUT";
        public const string IDS_OBJ_CALCULATE_COLOR_OUTPUT = "IDS_OBJ_CALCULATE_COLOR_OUTPUT";
        /// <summary>
        /// The MULTI_ variants insert a segment after CALCULATE_COLOR_, so all four calculate keys
        /// are distinct and none is a prefix of another.
        /// </summary>
        public const string IDS_OBJ_CALCULATE_COLOR_MULTI_INPUT = "IDS_OBJ_CALCULATE_COLOR_MULTI_INPUT";
        public const string IDS_OBJ_CALCULATE_COLOR_MULTI_OUTPUT = "IDS_OBJ_CALCULATE_COLOR_MULTI_OUTPUT";
    }
}
