using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantContextDALProxy
    {
        /// <summary>
        /// Only a read is offered: Get resolves ITenantContextService, sets its User to the given
        /// identity or null, and returns a single TenantContext.
        /// </summary>
        public static TenantContext Get(TenantContext tenantContext, UserIdentity user = null)
        {
            ITenantContextService service = (ITenantContextService)ServiceLocator.GetInstance(typeof(ITenantContextService));
            service.User = user;
            return service.Get(tenantContext);
        }
    }
}
