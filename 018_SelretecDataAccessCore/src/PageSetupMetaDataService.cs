/*
 * Provides get, insert, update and delete for PageSetupMetaData records in the database of the
 * tenant given by each record's TenantId. Each method resolves a TenantContext for that TenantId
 * into TContext. It then obtains an IPageSetupMetaDataDAL from ServiceLocator by the tenant's
 * provider name and tier version, and configures that DAL with the tenant connection string and
 * dialect provider. It calls the DAL method of the same name with the record and returns its
 * result untouched. TContext is replaced on every call and reflects only the last record's tenant.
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
    public class PageSetupMetaDataService : IPageSetupMetaDataService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Set afresh at the start of each method from the TenantId of the record passed in.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<PageSetupMetaData> Get(PageSetupMetaData pageSetupMetaData)
        {
            // Using the record's own TenantId on each call is what lets one instance work against
            // several tenant databases.
            TContext = new TenantContextService().GetDalTenantContext(pageSetupMetaData.TenantId);

            // Provider name and tier version decide which DAL implementation is located. The cast
            // throws InvalidCastException if it does not implement IPageSetupMetaDataDAL.
            var pageMetaDataDAL = (IPageSetupMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IPageSetupMetaDataDAL));

            pageMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // The DAL receives its connection string and dialect provider here, before the call,
            // since the record is the only thing the call carries. The provider cast throws for a
            // non-OrmLite dialect object.
            pageMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var pageSetup = pageMetaDataDAL.Get(pageSetupMetaData);
            return pageSetup;

        }

        public PageSetupMetaData Insert(PageSetupMetaData pageSetupMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(pageSetupMetaData.TenantId);

            var pageSetupMetaDataDAL = (IPageSetupMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IPageSetupMetaDataDAL));

            pageSetupMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            pageSetupMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The DAL's returned record is passed back with no mapping or checks in this layer.
            var pageSetup = pageSetupMetaDataDAL.Insert(pageSetupMetaData);
            return pageSetup;

        }

        public PageSetupMetaData Update(PageSetupMetaData pageSetupMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(pageSetupMetaData.TenantId);

            var pageSetupMetaDataDAL = (IPageSetupMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IPageSetupMetaDataDAL));

            pageSetupMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            pageSetupMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var pageSetup = pageSetupMetaDataDAL.Update(pageSetupMetaData);
            return pageSetup;

        }

        public PageSetupMetaData Delete(PageSetupMetaData pageSetupMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(pageSetupMetaData.TenantId);

            var pageSetupMetaDataDAL = (IPageSetupMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IPageSetupMetaDataDAL));

            pageSetupMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            pageSetupMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var pageSetup = pageSetupMetaDataDAL.Delete(pageSetupMetaData);
            return pageSetup;

        }
    }
}
