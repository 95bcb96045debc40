/*
 * Provisioning states NEW, INPROGRESS, COMPLETED and FAILED; three of these equal JobConstant's
 * values.
 */
namespace Selretec.Constants
{
    public static class ProvisioningConstant
    {
        public const string New = "NEW";
        public const string InProgress = "INPROGRESS";
        public const string Completed = "COMPLETED";
        public const string Failed = "FAILED";
    }
}
