/*
 * Names two tenant setting keys; each string equals its identifier through nameof.
 */
namespace Selretec.Constants
{
    public static class TenantSettingConstant
    {
        public const string DeviceWorkFlowPath = nameof(DeviceWorkFlowPath);
        public const string GridListItem = nameof(GridListItem);
    }
}
