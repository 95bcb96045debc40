/*
 * Service for average device job records that works per tenant. Each call reads the tenant id off
 * the passed record and builds that tenant's context. The context's provider name and tier version
 * pick the data-access implementation, which is then pointed at the tenant's own connection
 * string. Get, Insert, Update and Delete then forward the record unchanged, and no timestamps are
 * set here. The record must be non-null and carry a tenant id, because the tenant lookup runs
 * first in every method.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class AverageDeviceJobService : IAverageDeviceJobService
    {
		public UserIdentity User { get; set; }

		/// <summary>
		/// Holds the context built by the most recent call; each method replaces it before use
		/// rather than reusing an earlier value.
		/// </summary>
		public TenantContext TenContext { get; set; }

        public List<AverageDeviceJob> Get(AverageDeviceJob deviceJob)
        {
			// The tenant context must be resolved first, because both the choice of implementation
			// and the connection settings below are read from it.
			TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
			// The implementation is looked up by provider name plus tier version, so two tenants
			// on different providers or tiers can get different data-access classes for the same
			// interface.
			IAverageDeviceJobDAL averageDeviceJobDAL = (IAverageDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IAverageDeviceJobDAL));
			averageDeviceJobDAL.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
			averageDeviceJobDAL.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);

			List<AverageDeviceJob> lstAverageDeviceJob = averageDeviceJobDAL.Get(deviceJob);
			return lstAverageDeviceJob;
        }

        public AverageDeviceJob Insert(AverageDeviceJob deviceJob)
        {
			TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
			IAverageDeviceJobDAL averageDeviceJobDAL = (IAverageDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IAverageDeviceJobDAL));
			averageDeviceJobDAL.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
			averageDeviceJobDAL.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);
			
			AverageDeviceJob returnAverageDeviceJob = averageDeviceJobDAL.Insert(deviceJob);
			return returnAverageDeviceJob;
        }

        public AverageDeviceJob Update(AverageDeviceJob deviceJob)
        {
			TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
			IAverageDeviceJobDAL averageDeviceJobDAL = (IAverageDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IAverageDeviceJobDAL));
			averageDeviceJobDAL.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
			averageDeviceJobDAL.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);

			AverageDeviceJob returnAverageDeviceJob = averageDeviceJobDAL.Update(deviceJob);
			return returnAverageDeviceJob;
        }

        public AverageDeviceJob Delete(AverageDeviceJob deviceJob)
        {
			TenContext = new TenantContextService().GetDalTenantContext(deviceJob.TenantId);
			IAverageDeviceJobDAL averageDeviceJobDAL = (IAverageDeviceJobDAL)ServiceLocator.GetTenantInstance(TenContext.CurrentTenantConnectionString.ProviderName, TenContext.CurrentTenantTierVersion, typeof(IAverageDeviceJobDAL));
			averageDeviceJobDAL.ConnectionString = TenContext.CurrentTenantConnectionString.ConnectionString;
			averageDeviceJobDAL.Provider = Helper.GetDBProvider(TenContext.CurrentTenantConnectionString.ProviderName);

			AverageDeviceJob returnAverageDeviceJob = averageDeviceJobDAL.Delete(deviceJob);
			return returnAverageDeviceJob;
        }
    }
}
