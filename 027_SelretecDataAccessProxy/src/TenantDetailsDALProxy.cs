/*
 * Forwards get, insert, update and delete for TenantDetails to the ITenantDetailsService resolved
 * through the ServiceLocator. The optional caller identity is assigned to the service's User
 * before each call, and results pass back unchanged.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantDetailsDALProxy
    {
        /// <summary>
        /// Unlike the other methods here, Get returns a Dictionary keyed by string rather than a
        /// list, so callers look up entries by key. The dictionary comes straight from the service.
        /// </summary>
        public static Dictionary<string, TenantDetails> Get(TenantDetails tenantDetails, UserIdentity user = null)
        {
            ITenantDetailsService service = (ITenantDetailsService)ServiceLocator.GetInstance(typeof(ITenantDetailsService));
            service.User = user;
            return service.Get(tenantDetails);
        }

        public static TenantDetails Insert(TenantDetails tenantDetails, UserIdentity user = null)
        {
            ITenantDetailsService service = (ITenantDetailsService)ServiceLocator.GetInstance(typeof(ITenantDetailsService));
            service.User = user;
            return service.Insert(tenantDetails);
        }

        public static TenantDetails Update(TenantDetails tenantDetails, UserIdentity user = null)
        {
            ITenantDetailsService service = (ITenantDetailsService)ServiceLocator.GetInstance(typeof(ITenantDetailsService));
            service.User = user;
            return service.Update(tenantDetails);
        }

        public static TenantDetails Delete(TenantDetails tenantDetails, UserIdentity user = null)
        {
            ITenantDetailsService service = (ITenantDetailsService)ServiceLocator.GetInstance(typeof(ITenantDetailsService));
            service.User = user;
            return service.Delete(tenantDetails);
        }
    }
}
