/*
 * Routes reads and writes of TenantConnectionString records through the
 * ITenantConnectionStringService that the ServiceLocator supplies. Each method resolves the
 * service, stores the caller's identity (null when omitted) in its User property, then delegates
 * one operation and returns what the service returns. No checks, caching or error handling happen
 * here, so any exception from the locator, the cast or the service reaches the caller.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantConnectionStringDALProxy
    {
        /// <summary>
        /// Get returns a List, so one query can yield several records. The service decides which
        /// fields of the argument act as criteria.
        /// </summary>
        public static List<TenantConnectionString> Get(TenantConnectionString tenantConnectionString, UserIdentity user = null)
        {
            ITenantConnectionStringService service = (ITenantConnectionStringService)ServiceLocator.GetInstance(typeof(ITenantConnectionStringService));
            service.User = user;
            return service.Get(tenantConnectionString);
        }

        public static TenantConnectionString Insert(TenantConnectionString tenantConnectionString, UserIdentity user = null)
        {
            ITenantConnectionStringService service = (ITenantConnectionStringService)ServiceLocator.GetInstance(typeof(ITenantConnectionStringService));
            service.User = user;
            return service.Insert(tenantConnectionString);
        }

        public static TenantConnectionString Update(TenantConnectionString tenantConnectionString, UserIdentity user = null)
        {
            ITenantConnectionStringService service = (ITenantConnectionStringService)ServiceLocator.GetInstance(typeof(ITenantConnectionStringService));
            service.User = user;
            return service.Update(tenantConnectionString);
        }

        public static TenantConnectionString Delete(TenantConnectionString tenantConnectionString, UserIdentity user = null)
        {
            ITenantConnectionStringService service = (ITenantConnectionStringService)ServiceLocator.GetInstance(typeof(ITenantConnectionStringService));
            service.User = user;
            return service.Delete(tenantConnectionString);
        }
    }
}
