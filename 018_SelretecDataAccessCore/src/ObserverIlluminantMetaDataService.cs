/*
 * Gives get, insert, update and delete access to ObserverIlluminantMetaData records, routing each
 * to the database of the tenant named by its TenantId. All four methods share one path. The
 * TenantId is resolved to a TenantContext, which is stored in TContext. The tenant's provider name
 * and tier version pick an IObserverIlluminantMetaDataDAL from ServiceLocator, and that DAL
 * receives the tenant connection string and a dialect provider. The record is then passed to the
 * DAL method of the same name, whose result is returned as is. Because TContext is reassigned on
 * each call, it only ever describes the most recent record's tenant.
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
    public class ObserverIlluminantMetaDataService : IObserverIlluminantMetaDataService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Reassigned by every method before any database work, so reading it after a call gives
        /// that call's tenant context.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<ObserverIlluminantMetaData> Get(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            // Looking up the context from each incoming record lets records of different tenants
            // pass through the same instance.
            TContext = new TenantContextService().GetDalTenantContext(observerIlluminantMetaData.TenantId);

            // The type passed here and the cast must name the same DAL interface; a located object
            // of another type makes the cast throw InvalidCastException.
            var autoNameMetaDataDAL = (IObserverIlluminantMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IObserverIlluminantMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Both settings must be in place before the DAL method runs, because the record is its
            // only argument. The provider value is cast to IOrmLiteDialectProvider and throws if
            // it is anything else.
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var observerIlluminant = autoNameMetaDataDAL.Get(observerIlluminantMetaData);
            return observerIlluminant;

        }

        public ObserverIlluminantMetaData Insert(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(observerIlluminantMetaData.TenantId);

            var observerIlluminantMetaDataDAL = (IObserverIlluminantMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IObserverIlluminantMetaDataDAL));

            observerIlluminantMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            observerIlluminantMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The inserted record as returned by the DAL goes back to the caller without changes.
            var observerIlluminant = observerIlluminantMetaDataDAL.Insert(observerIlluminantMetaData);
            return observerIlluminant;

        }

        public ObserverIlluminantMetaData Update(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(observerIlluminantMetaData.TenantId);

            var observerIlluminantMetaDataDAL = (IObserverIlluminantMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IObserverIlluminantMetaDataDAL));

            observerIlluminantMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            observerIlluminantMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var observerIlluminant = observerIlluminantMetaDataDAL.Update(observerIlluminantMetaData);
            return observerIlluminant;

        }
        public ObserverIlluminantMetaData Delete(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(observerIlluminantMetaData.TenantId);

            var observerIlluminantMetaDataDAL = (IObserverIlluminantMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IObserverIlluminantMetaDataDAL));

            observerIlluminantMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            observerIlluminantMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Delete returns whatever record the DAL hands back for the removal.
            var observerIlluminant = observerIlluminantMetaDataDAL.Delete(observerIlluminantMetaData);
            return observerIlluminant;

        }
    }
}
