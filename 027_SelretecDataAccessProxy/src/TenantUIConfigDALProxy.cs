/*
 * Returns a single TenantUIConfig from ITenantUIConfigService, resolved through the
 * ServiceLocator, after setting the service's User to the required user argument. Only Get is
 * offered.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantUIConfigDALProxy
    {
        public static TenantUIConfig Get(TenantUIConfig tenantUIMetaData, UserIdentity user)
        {
            ITenantUIConfigService service = (ITenantUIConfigService)ServiceLocator.GetInstance(typeof(ITenantUIConfigService));
            service.User = user;
            return service.Get(tenantUIMetaData);
        }
    }
}
