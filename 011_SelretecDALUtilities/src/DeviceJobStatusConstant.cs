/*
 * Device job status strings; being readonly, not const, they cannot serve as switch case labels.
 */
namespace Selretec.DAL.Utilities
{
    public static class DeviceJobStatusConstant
    {
        public static readonly string New = "NEW";
        public static readonly string Completed = "COMPLETED";
        public static readonly string Failed = "FAILED";
    }
}
