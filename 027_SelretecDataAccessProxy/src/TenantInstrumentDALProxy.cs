/*
 * Wraps ITenantInstrumentService, resolved from the ServiceLocator, for TenantInstrument records.
 * Get returns a list, while Insert, Update and Delete each return the single object the service
 * gives back. In every method the optional user is assigned to the service's User before the
 * operation is called, and a null identity is passed through unchanged.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantInstrumentDALProxy
    {
        public static List<TenantInstrument> Get(TenantInstrument tenantInstrument, UserIdentity user = null)
        {
            // If the locator yields an object that is not an ITenantInstrumentService, this cast
            // throws before User is set.
            ITenantInstrumentService service = (ITenantInstrumentService)ServiceLocator.GetInstance(typeof(ITenantInstrumentService));
            service.User = user;
            return service.Get(tenantInstrument);
        }

        public static TenantInstrument Insert(TenantInstrument tenantInstrument, UserIdentity user = null)
        {
            ITenantInstrumentService service = (ITenantInstrumentService)ServiceLocator.GetInstance(typeof(ITenantInstrumentService));
            service.User = user;
            return service.Insert(tenantInstrument);
        }

        public static TenantInstrument Update(TenantInstrument tenantInstrument, UserIdentity user = null)
        {
            ITenantInstrumentService service = (ITenantInstrumentService)ServiceLocator.GetInstance(typeof(ITenantInstrumentService));
            service.User = user;
            return service.Update(tenantInstrument);
        }

        /// <summary>
        /// Delete returns the service's TenantInstrument result, not a success flag.
        /// </summary>
        public static TenantInstrument Delete(TenantInstrument tenantInstrument, UserIdentity user = null)
        {
            ITenantInstrumentService service = (ITenantInstrumentService)ServiceLocator.GetInstance(typeof(ITenantInstrumentService));
            service.User = user;
            return service.Delete(tenantInstrument);
        }
    }
}
