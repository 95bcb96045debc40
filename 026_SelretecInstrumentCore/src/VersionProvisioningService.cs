/*
 * Runs tenant-instrument lookups through TenantInstrumentDALProxy as the versioning step. Execute
 * chooses the path: a null request queries all active instruments with no tenant filter. A
 * non-null request builds a filter from its id, tenant, version, instrument code and optional
 * status. The lookup results are discarded, both paths return true on completion, and any
 * exception from the proxy reaches the caller unchanged.
 */
namespace Selretec.InstrumentCore
{
    using System;
    using Selretec.DataAccessProxy;
    using Selretec.IInstrumentServiceContract;
    using Selretec.Rest.DTO;

    /// <summary>
    /// version Provisioning Service
    /// </summary>
    public class VersionProvisioningService : IVersionProvisionService
    {
        /// <summary>
        /// Gets the User
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// DoVersioning
        /// </summary>
        /// <returns>versioning flag</returns>
        public static bool DoVersioning()
        {
            try
            {
                TenantInstrument tenantInstrument = new TenantInstrument();
                tenantInstrument.Status = true;
                // The returned list is not used; success is shown only by the call not throwing.
                TenantInstrumentDALProxy.Get(tenantInstrument, null);
                return true;
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so the method either
                // returns true or throws, never false.
                throw;
            }
        }

        /// <summary>
        /// Do Versioning For Tenant
        /// </summary>
        /// <param name="versionProvision">version Provision</param>
        /// <returns>versioning flag</returns>
        public static bool DoVersioningForTenant(VersionProvision versionProvision)
        {
            try
            {
                TenantInstrument tenantInstrument = new TenantInstrument();
                tenantInstrument.Id = versionProvision.Id;
                tenantInstrument.TenantId = versionProvision.TenantId;

                // Status is copied only when VersionStatus has a value; otherwise the filter keeps
                // TenantInstrument's default status.
                if (versionProvision.VersionStatus.HasValue)
                {
                    tenantInstrument.Status = versionProvision.VersionStatus.Value;
                }

                tenantInstrument.VersionId = versionProvision.VersionId;
                tenantInstrument.InstrumentCode = versionProvision.InstrumentCode;

                TenantInstrumentDALProxy.Get(tenantInstrument, null);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <param name="versionProvision">The Version Provisioning</param>
        /// <returns>execute true false</returns>
        public bool Execute(VersionProvision versionProvision)
        {
            bool executeResult = false;
            // A null request selects the all-tenants path.
            if (versionProvision != null)
            {
                executeResult = VersionProvisioningService.DoVersioningForTenant(versionProvision);
            }
            else
            {
                executeResult = VersionProvisioningService.DoVersioning();
            }

            return executeResult;
        }
    }
}
