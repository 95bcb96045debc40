/*
 * Forwards Get, Insert, Update and Delete for samples to the ISampleDAL of the record's tenant.
 * Each call first resolves that tenant's context into TContext, then asks ServiceLocator for a DAL
 * using the tenant's provider name and tier version, and sets its connection string and provider.
 * Insert and Update also default the relevant date and build SampleData from SpectralData before
 * the write.
 */
using System.Collections.Generic;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Newtonsoft.Json;
using Selretec.DAL.Utilities;

namespace Selretec.DataAccessCore
{
    public class SampleService : ISampleService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Overwritten by every method call with the context of the tenant named in that call's
        /// record.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<Sample> Get(Sample sample)
        {
            // TenantId on the sample decides which database is queried, so a filter object without
            // it cannot be resolved to a tenant.
            TContext = new TenantContextService().GetDalTenantContext(sample.TenantId);
            ISampleDAL dalInstance = (ISampleDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Helper.GetDBProvider maps the same provider name that chose the DAL type, so the DAL
            // and its provider setting stay matched.
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            List<Sample> listOfSample = dalInstance.Get(sample);
            return listOfSample;
        }

        public Sample Insert(Sample sample)
        {
            TContext = new TenantContextService().GetDalTenantContext(sample.TenantId);
            ISampleDAL dalInstance = (ISampleDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The caller's CreatedDate is kept only when IsValid accepts it; otherwise
            // CommonHelper.GetCurrentUtcDateTime supplies it.
            if (!sample.CreatedDate.IsValid())
            {
                sample.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            // SpectralData is serialized by Json.NET only when SampleData is null or empty. Any
            // existing SampleData text is stored as given, even if it no longer matches
            // SpectralData.
            if (sample.SpectralData != null && string.IsNullOrEmpty(sample.SampleData))
            {
                sample.SampleData = JsonConvert.SerializeObject(sample.SpectralData);
            }
            Sample insertedSample = dalInstance.Insert(sample);
            return insertedSample;
        }

        public Sample Update(Sample sample)
        {
            TContext = new TenantContextService().GetDalTenantContext(sample.TenantId);
            ISampleDAL dalInstance = (ISampleDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Only UpdatedDate is defaulted here; CreatedDate travels to the DAL as the caller set
            // it.
            if (!sample.UpdatedDate.IsValid())
            {
                sample.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            if (sample.SpectralData != null && string.IsNullOrEmpty(sample.SampleData))
            {
                sample.SampleData = JsonConvert.SerializeObject(sample.SpectralData);
            }
            Sample updatedSample = dalInstance.Update(sample);
            return updatedSample;
        }

        public Sample Delete(Sample sample)
        {
            TContext = new TenantContextService().GetDalTenantContext(sample.TenantId);
            ISampleDAL dalInstance = (ISampleDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // No date or JSON handling happens on delete.
            Sample deletedSample = dalInstance.Delete(sample);
            return deletedSample;
        }
    }
}
