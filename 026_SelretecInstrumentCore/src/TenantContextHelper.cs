/*
 * Builds the tenant context for the Instrument tier. It reuses the ambient user's context from
 * ContextService when that context belongs to the same tenant. Otherwise it loads the context
 * through the data access proxy and installs it as a new ambient identity. Finally it makes sure
 * the active instrument list is filled and not empty.
 */
namespace Selretec.InstrumentCore
{
    using Selretec.ContextServices;
    using Selretec.DataAccessProxy;
    using Selretec.Rest.DTO;

    public class TenantContextHelper
    {
        /// <summary>
        /// Gets the Tenant context
        /// </summary>
        /// <param name="tenantId">Tenant Id</param>
        /// <returns>gets an instance of TenantContext</returns>
        public TenantContext GetTenantContext(string tenantId)
        {
            TenantContext tenantContext = new TenantContext();

            tenantContext.TenantId = tenantId;
            tenantContext.TierCode = "Instrument";

            // The ambient context is reused only on an exact tenant id match; otherwise the
            // TenantId and TierCode set above form the lookup passed to the proxy.
            if (ContextService.UserTenantContext != null && ContextService.UserTenantContext.TenantId == tenantId)
            {
                tenantContext.TenantDetails = ContextService.UserTenantContext.TenantDetails;
                tenantContext.TenantAllConnectionStrings = ContextService.UserTenantContext.TenantAllConnectionStrings;
                tenantContext.TenantAllTierVersions = ContextService.UserTenantContext.TenantAllTierVersions;
                tenantContext.TenantAllInstruments = ContextService.UserTenantContext.TenantAllInstruments;
            }
            else
            {
                tenantContext = TenantContextDALProxy.Get(tenantContext, null);
                ContextService.UserIdentityObj = new UserIdentity();
                ContextService.UserIdentityObj.UserTenantContext = tenantContext;
            }

            if (tenantContext.TenantAllInstruments == null)
            {
                TenantInstrument tenantInstrument = new TenantInstrument();
                tenantInstrument.TenantId = tenantId;
                tenantInstrument.Status = true;
                tenantContext.TenantAllInstruments = TenantInstrumentDALProxy.Get(tenantInstrument, null);
                // The fetched active-instrument list is also written back to the ambient identity
                // so later calls find it.
                ContextService.UserIdentityObj.UserTenantContext.TenantAllInstruments = tenantContext.TenantAllInstruments;
            }

            // A null list and an empty list both end in ArgumentException.
            if (tenantContext.TenantAllInstruments == null || tenantContext.TenantAllInstruments.Count <= 0)
            {
                throw new System.ArgumentException("No Instrument is active for this tenant");
            }

            return tenantContext;
        }
    }
}
