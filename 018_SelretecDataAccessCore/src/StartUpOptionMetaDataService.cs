/*
 * Reads and writes start-up option metadata for a given tenant. Each method first turns the
 * entity's TenantId into a tenant context held in TContext, then uses the context's provider name
 * and tier version to get an IStartUpOptionMetaDataDAL from ServiceLocator. The DAL is configured
 * with the tenant's connection string and a provider derived from the same provider name, and only
 * then is the requested operation run. Results pass back to the caller without change.
 */
namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.IDAL;
    using Selretec.IDataAccessServiceContract;
    using Selretec.Rest.DTO;
    public class StartUpOptionMetaDataService : IStartUpOptionMetaDataService
    {

        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Reset by every method from the entity's TenantId before use, so no method relies on a
        /// context left by an earlier call.
        /// </summary>
        public TenantContext TContext { get; set; }

        #endregion

        /// <summary>
        /// To Get the Entity
        /// </summary>
        /// <param name="startUpOptionMetaData">StartUpOptionMetaData entity</param>
        /// <returns></returns>
        public List<StartUpOptionMetaData> Get(StartUpOptionMetaData startUpOptionMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(startUpOptionMetaData.TenantId);
            // If the tenant context or its CurrentTenantConnectionString is null, this line throws
            // before any DAL is created.
            var repo = (IStartUpOptionMetaDataDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IStartUpOptionMetaDataDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // The connection settings are in place before the DAL call below; apart from them, the
            // DAL receives only the entity from this service.
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Get(startUpOptionMetaData);
            return result;
        }

        /// <summary>
        /// To insert the entity
        /// </summary>
        /// <param name="startUpOptionMetaData"></param>
        /// <returns></returns>
        public StartUpOptionMetaData Insert(StartUpOptionMetaData startUpOptionMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(startUpOptionMetaData.TenantId);

            // Insert uses the same setup as Get, and the entity is not altered here before it is
            // inserted.
            var repo = (IStartUpOptionMetaDataDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IStartUpOptionMetaDataDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Insert(startUpOptionMetaData);
            return result;
        }

        /// <summary>
        /// To update the entity
        /// </summary>
        /// <param name="startUpOptionMetaData"></param>
        /// <returns></returns>
        public StartUpOptionMetaData Update(StartUpOptionMetaData startUpOptionMetaData)
        {

            TContext = new TenantContextService().GetDalTenantContext(startUpOptionMetaData.TenantId);
            // The cast fails with InvalidCastException if ServiceLocator returns an object of
            // another type for this provider and tier.
            var repo = (IStartUpOptionMetaDataDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IStartUpOptionMetaDataDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Update(startUpOptionMetaData);
            return result;
        }

        /// <summary>
        /// To delete the entity
        /// </summary>
        /// <param name="startUpOptionMetaData"></param>
        /// <returns></returns>
        public StartUpOptionMetaData Delete(StartUpOptionMetaData startUpOptionMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(startUpOptionMetaData.TenantId);
            var repo = (IStartUpOptionMetaDataDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IStartUpOptionMetaDataDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Delete hands over the whole entity; which of its fields identify the record to
            // remove is up to the DAL.
            var result = repo.Delete(startUpOptionMetaData);
            return result;
        }
    }
}
