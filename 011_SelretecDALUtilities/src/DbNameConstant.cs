/*
 * Four database names as constants; callers compile the literals in, so changing one means
 * rebuilding them.
 */
namespace Selretec.DAL.Utilities
{
    public static class DbNameConstant
    {
        public const string Selretec = "Selretec";
        public const string TenantSetting = "TenantSetting";
        public const string TenantTransaction = "TenantTransaction";
        public const string TenantHistory = "TenantHistory";

    }
}
