/*
 * Holds two fixed GUID-formatted strings, an admin tenant id and an admin user id, as compile-time
 * constants.
 */
namespace Selretec.Constants
{
    public static class ProductConstant
    {
        public const string ProductAdminTenantId = "a55df39e-8c8f-4559-bb57-1b0635bacbe0";
        public const string ProductAdminUserId = "2a7717a5-01f9-498a-8c11-9b07b1c59239";
    }
}
