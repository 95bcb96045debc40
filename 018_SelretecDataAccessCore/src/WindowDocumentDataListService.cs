namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.IDAL;
    using Selretec.IDataAccessServiceContract;
    using SimpleInjector;

    /// <summary>
    /// The class WindowDocumentDataListService is used for defining the different sp procedures calls against Database.
    /// This service is responsible for communication with WindowDocumentDataListSPDAL class.
    /// </summary>
    public class WindowDocumentDataListService : IWindowDocumentDataListService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Each call overwrites this with the context for the tenant of its own argument, so after
        /// a call it holds the last tenant served, not a fixed one.
        /// </summary>
        public TenantContext TContext { get; set; }
        /// <summary>
        /// Method for SpGetAllWindowDocumentDataList corresponding to WindowDocumentDataList table.
        /// </summary>
        /// <param name=" windowDocumentDataList"> WindowDocumentDataList entity contains all paramters and values list required to run
        /// sp - SpGetAllWindowDocumentDataList corresponding to WindowDocumentDataList table</param>
        /// <returns>WindowDocumentDataListObjects Returns WindowDocumentDataList entity object.</returns>
         public List<WindowDocumentDataList> Get(WindowDocumentDataList windowDocumentDataList)
        {
            // The tenant context is resolved first because the DAL type, connection string and
            // provider all depend on the tenant's own store and tier version. A different TenantId
            // on the argument sends the call to a different database.
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentDataList.TenantId);            
            // The DAL implementation is chosen by both provider name and tier version, so two
            // tenants on different tier versions may get different DAL classes for the same
            // interface.
            IWindowDocumentDataListDAL daoObj = (IWindowDocumentDataListDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDataListDAL));
            // The connection string must be set on the instance before any data call; the DAL
            // itself holds no tenant choice.
            daoObj.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // The provider comes from the same tenant connection entry as the connection string,
            // so the two always describe one store.
            daoObj.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var notifications = daoObj.Get(windowDocumentDataList);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to WindowDocumentDataList table.
        /// </summary>
        /// <param name=" windowDocumentDataList"> WindowDocumentDataList entity contains all paramters and values list required to run
        /// Insert corresponding to WindowDocumentDataList table</param>
        /// <returns>WindowDocumentDataList Returns WindowDocumentDataList entity object.</returns>
        public WindowDocumentDataList Insert(WindowDocumentDataList windowDocumentDataList)
        {
            // Insert routes to the tenant store exactly as Get does; the row is written only to
            // the database of windowDocumentDataList.TenantId.
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentDataList.TenantId);            
            IWindowDocumentDataListDAL daoObj = (IWindowDocumentDataListDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDataListDAL));
            daoObj.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            daoObj.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var notifications = daoObj.Insert(windowDocumentDataList);
            return notifications;
        }

        /// <summary>
        /// Method for Update corresponding to WindowDocumentDataList table.
        /// </summary>
        /// <param name=" windowDocumentDataList"> WindowDocumentDataList entity contains all paramters and values list required to run
        /// Update corresponding to WindowDocumentDataList table</param>
        /// <returns>WindowDocumentDataList Returns WindowDocumentDataList entity object.</returns>
        public WindowDocumentDataList Update(WindowDocumentDataList windowDocumentDataList)
        {
            // Update resolves the tenant again rather than reusing TContext, so a stale context
            // from an earlier call never decides the target store.
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentDataList.TenantId);            
            IWindowDocumentDataListDAL daoObj = (IWindowDocumentDataListDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDataListDAL));
            daoObj.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            daoObj.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var notifications = daoObj.Update(windowDocumentDataList);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to WindowDocumentDataList table.
        /// </summary>
        /// <param name=" windowDocumentDataList"> WindowDocumentDataList entity contains all paramters and values list required to run
        /// Delete corresponding to WindowDocumentDataList table</param>
        /// <returns>WindowDocumentDataList Returns WindowDocumentDataList entity object.</returns>
        public WindowDocumentDataList Delete(WindowDocumentDataList windowDocumentDataList)
        {
            // Delete follows the same tenant routing, so deleting needs a TenantId as much as
            // reading does.
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentDataList.TenantId);
            IWindowDocumentDataListDAL daoObj = (IWindowDocumentDataListDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDataListDAL));
            daoObj.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            daoObj.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var notifications = daoObj.Delete(windowDocumentDataList);
            return notifications;
        }
    }
}
