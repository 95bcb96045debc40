/*
 * Names the field keys read from a stored measurement record, as plain-word const strings equal to
 * their identifiers; MeasurementMode and ReflectanceData have the same values as in
 * RemoteMeasurementDataReadConstant.
 */
namespace Selretec.Constants
{
    public static class MeasurementDataReadConstant
    {
        public const string MeasurementMode = "MeasurementMode";
        public const string MeasuredDataNumber = "MeasuredDataNumber";
        public const string Comment = "Comment";
        public const string MeasurmentDateTime = "MeasurmentDateTime";
        public const string LinkedTargetNumber = "LinkedTargetNumber";
        public const string Temperature = "Temperature";
        /// <summary>
        /// Each angle (25, 45 and 75 degrees) has a ResponseCode and ReflectanceData pair. The
        /// unsuffixed ReflectanceData is a prefix of all three angle reflectance keys, so matching
        /// must be exact.
        /// </summary>
        public const string ResponseCode25Degree = "ResponseCode25Degree";
        public const string ReflectanceData25Degree = "ReflectanceData25Degree";
        public const string ResponseCode45Degree = "ResponseCode45Degree";
        public const string ReflectanceData45Degree = "ReflectanceData45Degree";
        public const string ResponseCode75Degree = "ResponseCode75Degree";
        public const string ReflectanceData75Degree = "ReflectanceData75Degree";
        public const string ReflectanceData = "ReflectanceData";
    }
}
