/*
 * Routes device job reads and writes to a tenant-specific IDeviceJobDAL. Each of the four methods
 * looks up the tenant context from the entity's TenantId, keeps it in TenContext, obtains the DAL
 * instance for the tenant's provider name and tier version, sets its connection string and
 * provider, and returns whatever the DAL returns. The entity is forwarded unchanged, with no
 * validation or defaulting done here.
 */
namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.IDAL;
    using Selretec.IDataAccessServiceContract;
    using Selretec.Rest.DTO;
    public class DeviceJobService : IDeviceJobService
    {
        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Overwritten at the start of every method, so it only holds the context of the last
        /// TenantId processed.
        /// </summary>
        public TenantContext TenContext { get; set; }

        #endregion

        /// <summary>
        /// To get the entity
        /// </summary>
        /// <param name="deviceJob">DeviceJob entity</param>
        /// <returns></returns>
        public List<DeviceJob> Get(DeviceJob deviceJob)
        {
            TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
            // Lookup is keyed on the tenant's provider name and tier version plus the interface
            // type, so a different tenant means different arguments reach ServiceLocator.
            var repo = (IDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IDeviceJobDAL));
            repo.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
            // Helper.GetDBProvider turns the provider name string into the Provider value set on
            // the DAL; the same name was already used for the lookup above.
            repo.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);
            var result = repo.Get(deviceJob);
            return result;
        }

        /// <summary>
        /// To insert the entity
        /// </summary>
        /// <param name="deviceJob"></param>
        /// <returns></returns>
        public DeviceJob Insert(DeviceJob deviceJob)
        {
            TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);

            var repo = (IDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IDeviceJobDAL));
            repo.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);
            // The DAL's returned DeviceJob is passed back, not the argument, so any values the DAL
            // sets on insert reach the caller only through this return value.
            var result = repo.Insert(deviceJob);
            return result;
        }

        /// <summary>
        /// To update the entity
        /// </summary>
        /// <param name="deviceJob"></param>
        /// <returns></returns>
        public DeviceJob Update(DeviceJob deviceJob)
        {

            TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
            var repo = (IDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IDeviceJobDAL));
            repo.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);
            var result = repo.Update(deviceJob);
            return result;
        }

        /// <summary>
        /// To delete the entity
        /// </summary>
        /// <param name="deviceJob"></param>
        /// <returns></returns>
        public DeviceJob Delete(DeviceJob deviceJob)
        {
            // Delete repeats the full context and DAL setup rather than reusing TenContext from an
            // earlier call, so it works on a freshly created service.
            TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
            var repo = (IDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IDeviceJobDAL));
            repo.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);
            var result = repo.Delete(deviceJob);
            return result;
        }
    }
}
