/*
 * Reads and writes user localization metadata in the database of the tenant the record names. Each
 * method looks up the tenant context by TenantId, locates an IUserLocalizationMetaDataDAL for that
 * tenant's provider and tier version, and configures its connection string and provider. It then
 * forwards the record to the same-named DAL method. Results go back to the caller unchanged.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;

using ServiceStack.OrmLite;
namespace Selretec.DataAccessCore
{
    public class UserLocalizationMetaDataService : IUserLocalizationMetaDataService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Set afresh by every method before it is read, so it tracks only the most recent record's
        /// tenant.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<UserLocalizationMetaData> Get(UserLocalizationMetaData userLocalizationMetaData)
        {
            // The record argument selects the tenant, so its TenantId must be populated even when
            // it only serves as a query filter.
            this.TContext = new TenantContextService().GetDalTenantContext(userLocalizationMetaData.TenantId);
            
            // A located object that does not implement IUserLocalizationMetaDataDAL makes this
            // cast throw InvalidCastException.
            var obj = (IUserLocalizationMetaDataDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserLocalizationMetaDataDAL));
            // These two assignments must precede the DAL call because they tell the instance which
            // database and provider to use.
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            // Any list the DAL returns, including null or empty, goes back unchanged.
            var retObj = obj.Get(userLocalizationMetaData);
            return retObj;
        }

        /// <summary>
        /// Insert, Update and Delete follow the same setup as Get and differ only in which DAL
        /// method they call.
        /// </summary>
        public UserLocalizationMetaData Insert(UserLocalizationMetaData userLocalizationMetaData)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userLocalizationMetaData.TenantId);
            
            var obj = (IUserLocalizationMetaDataDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserLocalizationMetaDataDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Insert(userLocalizationMetaData);
            return retObj;
        }        

        public UserLocalizationMetaData Update(UserLocalizationMetaData userLocalizationMetaData)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userLocalizationMetaData.TenantId);
            
            var obj = (IUserLocalizationMetaDataDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserLocalizationMetaDataDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Update(userLocalizationMetaData);
            return retObj;
        }        

        public UserLocalizationMetaData Delete(UserLocalizationMetaData userLocalizationMetaData)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userLocalizationMetaData.TenantId);
            
            var obj = (IUserLocalizationMetaDataDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserLocalizationMetaDataDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Delete(userLocalizationMetaData);
            return retObj;
        }
    }
}
