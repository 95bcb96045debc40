/*
 * Lists the status field keys as plain-word const strings equal to their identifiers: three
 * Existence flags, three Count figures, two State values and a Limit. MaximumDataCount and
 * MaximumSaveDataLimit are distinct keys despite their similar names.
 */
namespace Selretec.Constants
{
    public static class StatusReadConstant
    {
        public const string LuminanceExistence = "LuminanceExistence";
        public const string WhiteCalibrationExistence = "WhiteCalibrationExistence";
        public const string VoltageState = "VoltageState";
        public const string MaximumDataCount = "MaximumDataCount";
        public const string MeasurementDataCount = "MeasurementDataCount";
        public const string StandardDataCount = "StandardDataCount";
        public const string UserProfileExistence = "UserProfileExistence";
        public const string CalibrationState = "CalibrationState";
        public const string MaximumSaveDataLimit = "MaximumSaveDataLimit";
    }
}
