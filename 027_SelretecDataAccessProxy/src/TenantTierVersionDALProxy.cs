/*
 * Exposes CRUD for TenantTierVersion by delegating to ITenantTierVersionService from the
 * ServiceLocator. Every method follows the same pattern: it resolves the service, assigns the
 * optional identity (null when omitted) to User, and returns the service's result without
 * inspecting it.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantTierVersionDALProxy
    {
        /// <summary>
        /// Returns a List that may hold several versions. The argument serves only as the query
        /// object handed to the service.
        /// </summary>
        public static List<TenantTierVersion> Get(TenantTierVersion tenantTierVersion, UserIdentity user = null)
        {
            ITenantTierVersionService service = (ITenantTierVersionService)ServiceLocator.GetInstance(typeof(ITenantTierVersionService));
            service.User = user;
            return service.Get(tenantTierVersion);
        }

        public static TenantTierVersion Insert(TenantTierVersion tenantTierVersion, UserIdentity user = null)
        {
            ITenantTierVersionService service = (ITenantTierVersionService)ServiceLocator.GetInstance(typeof(ITenantTierVersionService));
            service.User = user;
            // Insert hands back the service's TenantTierVersion rather than the argument, so
            // callers should use the returned object.
            return service.Insert(tenantTierVersion);
        }

        public static TenantTierVersion Update(TenantTierVersion tenantTierVersion, UserIdentity user = null)
        {
            ITenantTierVersionService service = (ITenantTierVersionService)ServiceLocator.GetInstance(typeof(ITenantTierVersionService));
            service.User = user;
            return service.Update(tenantTierVersion);
        }

        public static TenantTierVersion Delete(TenantTierVersion tenantTierVersion, UserIdentity user = null)
        {
            ITenantTierVersionService service = (ITenantTierVersionService)ServiceLocator.GetInstance(typeof(ITenantTierVersionService));
            service.User = user;
            return service.Delete(tenantTierVersion);
        }
    }
}
