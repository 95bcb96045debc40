/*
 * Three measurement-status keys, measured, measuring and failed, sharing the IDS_MEASSTATUS_
 * prefix.
 */
namespace Selretec.Constants
{
    public static class MeasurementStatusConstant
    {
        public const string IDS_MEASSTATUS_MEASURED = "IDS_MEASSTATUS_MEASURED";
        public const string IDS_MEASSTATUS_MEASURING = "IDS_MEASSTATUS_MEASURING";
        public const string IDS_MEASSTATUS_FAILED = "IDS_MEASSTATUS_FAILED";
    }
}
