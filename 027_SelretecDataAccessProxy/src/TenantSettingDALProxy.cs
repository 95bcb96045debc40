/*
 * Fetches one TenantSetting through ITenantSettingService from the ServiceLocator. The user
 * argument has no default, so callers must pass it, and it is set on the service before Get.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantSettingDALProxy
    {
        public static TenantSetting Get(TenantSetting tenantSetting, UserIdentity user)
        {
            ITenantSettingService service = (ITenantSettingService)ServiceLocator.GetInstance(typeof(ITenantSettingService));
            service.User = user;
            return service.Get(tenantSetting);
        }
    }
}
