/*
 * Lists the five field names of target data as strings; each value equals its identifier, so a
 * rename also changes any key that matches on it.
 */
namespace Selretec.Constants
{
    public static class TargetDataConstant
    {
        public const string TargetNumber = nameof(TargetNumber);
        public const string Comment = nameof(Comment);
        public const string MeasurementDateTime = nameof(MeasurementDateTime);
        public const string MeasurementMode = nameof(MeasurementMode);
        public const string ReflectanceData = nameof(ReflectanceData);
    }
}
