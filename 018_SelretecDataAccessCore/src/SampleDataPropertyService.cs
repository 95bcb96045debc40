/*
 * Runs Get, Insert, Update and Delete for sample data property records against the data layer of
 * the tenant that owns each record. Every method first resolves the tenant context from the
 * record's TenantId and stores it in TContext. It then asks ServiceLocator for an
 * ISampleDataPropertyDAL matching the tenant's provider name and tier version, and gives that DAL
 * the tenant's connection string and provider before forwarding the record. Insert and Update also
 * fill in a missing timestamp and turn InstrumentStatusDict into JSON text before writing.
 */
using System.Collections.Generic;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Newtonsoft.Json;
using Selretec.DAL.Utilities;

namespace Selretec.DataAccessCore
{
    public class SampleDataPropertyService : ISampleDataPropertyService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Replaced at the start of every call, so after a call it holds the context of the tenant
        /// named by the most recent record passed in.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<SampleDataProperty> Get(SampleDataProperty sampleDataProperty)
        {
            // The tenant comes from the record itself, so TenantId must be set even on the object
            // used as a query filter.
            TContext = new TenantContextService().GetDalTenantContext(sampleDataProperty.TenantId);
            // The explicit cast throws InvalidCastException if the located object does not
            // implement the interface; a null result passes the cast and then fails on the next
            // line.
            ISampleDataPropertyDAL dalInstance = (ISampleDataPropertyDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDataPropertyDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            List<SampleDataProperty> listOfSampleDataProperty = dalInstance.Get(sampleDataProperty);
            return listOfSampleDataProperty;
        }

        public SampleDataProperty Insert(SampleDataProperty sampleDataProperty)
        {
            TContext = new TenantContextService().GetDalTenantContext(sampleDataProperty.TenantId);
            ISampleDataPropertyDAL dalInstance = (ISampleDataPropertyDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDataPropertyDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // A creation date that passes IsValid is kept as the caller set it; otherwise the
            // value from CommonHelper.GetCurrentUtcDateTime is stored.
            if (!sampleDataProperty.CreatedDate.IsValid())
            {
                sampleDataProperty.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            // Text already present in InstrumentStatus wins, and the dictionary is serialized only
            // when that text is null or empty. If both are empty and the dictionary is null, the
            // record reaches the DAL with no status at all.
            if (sampleDataProperty.InstrumentStatusDict != null && string.IsNullOrEmpty(sampleDataProperty.InstrumentStatus))
            {
                sampleDataProperty.InstrumentStatus = JsonConvert.SerializeObject(sampleDataProperty.InstrumentStatusDict);
            }
            SampleDataProperty insertedSampleDataProperty = dalInstance.Insert(sampleDataProperty);
            return insertedSampleDataProperty;
        }

        public SampleDataProperty Update(SampleDataProperty sampleDataProperty)
        {
            TContext = new TenantContextService().GetDalTenantContext(sampleDataProperty.TenantId);
            ISampleDataPropertyDAL dalInstance = (ISampleDataPropertyDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDataPropertyDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Same rule as in Insert but applied to UpdatedDate; CreatedDate is passed through
            // unchanged.
            if (!sampleDataProperty.UpdatedDate.IsValid())
            {
                sampleDataProperty.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            if (sampleDataProperty.InstrumentStatusDict != null && string.IsNullOrEmpty(sampleDataProperty.InstrumentStatus))
            {
                sampleDataProperty.InstrumentStatus = JsonConvert.SerializeObject(sampleDataProperty.InstrumentStatusDict);
            }
            SampleDataProperty updatedSampleDataProperty = dalInstance.Update(sampleDataProperty);
            return updatedSampleDataProperty;
        }

        public SampleDataProperty Delete(SampleDataProperty sampleDataProperty)
        {
            TContext = new TenantContextService().GetDalTenantContext(sampleDataProperty.TenantId);
            ISampleDataPropertyDAL dalInstance = (ISampleDataPropertyDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ISampleDataPropertyDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Delete stamps no date and does no JSON conversion; the record goes to the DAL
            // exactly as received.
            SampleDataProperty deletedSampleDataProperty = dalInstance.Delete(sampleDataProperty);
            return deletedSampleDataProperty;
        }
    }
}
