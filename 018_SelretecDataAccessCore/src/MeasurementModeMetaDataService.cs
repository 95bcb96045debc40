/*
 * Handles get, insert, update and delete of MeasurementModeMetaData records against the database
 * of the tenant each record belongs to. Each method maps the record's TenantId to a TenantContext
 * and saves it in TContext. It then asks ServiceLocator for an IMeasurementModeMetaDataDAL that
 * fits the tenant's provider name and tier version, and sets that DAL's connection string and
 * dialect provider. It forwards the record to the DAL method of the same name. Results come back
 * exactly as the DAL returns them, and TContext holds only the tenant of the latest call.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
using SimpleInjector;
using Selretec.ISelretecDAL;
using Selretec.IDAL;
using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public class MeasurementModeMetaDataService : IMeasurementModeMetaDataService
    {

        public UserIdentity User { get; set; }

        /// <summary>
        /// Overwritten at the start of every method with the context of the record being handled.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<MeasurementModeMetaData> Get(MeasurementModeMetaData measurementModeMetaData)
        {
            // The tenant is taken from the record itself on every call, not from any earlier
            // call's context.
            TContext = new TenantContextService().GetDalTenantContext(measurementModeMetaData.TenantId);

            // The instance is chosen by provider name and tier version. The explicit cast throws
            // InvalidCastException if it is not an IMeasurementModeMetaDataDAL.
            var autoNameMetaDataDAL = (IMeasurementModeMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IMeasurementModeMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Connection string and dialect provider are both set before the DAL call, which is
            // given nothing but the record. GetDBProvider's result must be an
            // IOrmLiteDialectProvider or the cast throws.
            autoNameMetaDataDAL.Provider =(ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var measurement = autoNameMetaDataDAL.Get(measurementModeMetaData);
            return measurement;

        }

        public MeasurementModeMetaData Insert(MeasurementModeMetaData measurementModeMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(measurementModeMetaData.TenantId);

            var measurementMetaDataDAL = (IMeasurementModeMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IMeasurementModeMetaDataDAL));

            measurementMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            measurementMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Whatever the DAL returns for the insert is handed back unchanged.
            var autoName = measurementMetaDataDAL.Insert(measurementModeMetaData);
            return autoName;

        }

        public MeasurementModeMetaData Update(MeasurementModeMetaData measurementModeMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(measurementModeMetaData.TenantId);

            var measurementMetaDataDAL = (IMeasurementModeMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IMeasurementModeMetaDataDAL));

            measurementMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            measurementMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var autoName = measurementMetaDataDAL.Update(measurementModeMetaData);
            return autoName;

        }

        public MeasurementModeMetaData Delete(MeasurementModeMetaData measurementModeMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(measurementModeMetaData.TenantId);

            var autoNameMetaDataDAL = (IMeasurementModeMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IMeasurementModeMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var autoName = autoNameMetaDataDAL.Delete(measurementModeMetaData);
            return autoName;

        }
    }
}
