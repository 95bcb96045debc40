/*
 * Gets, inserts, updates and deletes AutoNameMetaData records, each in the database of the tenant
 * named by the record's TenantId. Every method follows the same steps. It resolves a TenantContext
 * from TenantId and keeps it in TContext. It then asks ServiceLocator for an IAutoNameMetaDataDAL
 * suited to that tenant's provider name and tier version, and gives that DAL the tenant's
 * connection string and dialect provider. Finally it passes the record to the DAL method of the
 * same name and returns the result. TContext is overwritten on each call, so it reflects only the
 * latest request's tenant.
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
    public class AutoNameMetaDataService : IAutoNameMetaDataService
    {

        public UserIdentity User { get; set; }

        public TenantContext TContext { get; set; }

        public List<AutoNameMetaData> Get(AutoNameMetaData autoNameMetaData)
        {
            // The context is resolved on every call rather than once, which lets one instance
            // serve records of different tenants in turn.
            TContext = new TenantContextService().GetDalTenantContext(autoNameMetaData.TenantId);

            // Provider name and tier version together select the DAL implementation. The cast
            // throws InvalidCastException if the located object is not an IAutoNameMetaDataDAL.
            var autoNameMetaDataDAL = (IAutoNameMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IAutoNameMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // The connection string and the dialect provider are both set before the DAL call,
            // because the record is all that call receives. The provider cast throws if
            // GetDBProvider returns a different type.
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var autoName = autoNameMetaDataDAL.Get(autoNameMetaData);
            return autoName;

        }

        public AutoNameMetaData Insert(AutoNameMetaData autoNameMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(autoNameMetaData.TenantId);

            var autoNameMetaDataDAL = (IAutoNameMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IAutoNameMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Whatever the DAL returns is passed straight back, with no mapping in this layer.
            var autoName = autoNameMetaDataDAL.Insert(autoNameMetaData);
            return autoName;

        }

        public AutoNameMetaData Update(AutoNameMetaData autoNameMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(autoNameMetaData.TenantId);

            var autoNameMetaDataDAL = (IAutoNameMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IAutoNameMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var autoName = autoNameMetaDataDAL.Update(autoNameMetaData);
            return autoName;

        }

        public AutoNameMetaData Delete(AutoNameMetaData autoNameMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(autoNameMetaData.TenantId);

            var autoNameMetaDataDAL = (IAutoNameMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IAutoNameMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var autoName = autoNameMetaDataDAL.Delete(autoNameMetaData);
            return autoName;

        }
    }
}
