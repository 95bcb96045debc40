/*
 * Two remote read keys, with the same strings as the MeasurementDataReadConstant fields of those
 * names.
 */
namespace Selretec.Constants
{
    public static class RemoteMeasurementDataReadConstant
    {
        public const string MeasurementMode = "MeasurementMode";
        public const string ReflectanceData = "ReflectanceData";
    }
}
