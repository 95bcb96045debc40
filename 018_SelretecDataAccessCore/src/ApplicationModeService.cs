/*
 * Connects callers to a tenant-specific store of application mode records. Each of the four
 * methods resolves the tenant context from the record's own TenantId and fetches an
 * IApplicationModeDAL matching that tenant's provider and tier version. It then points the DAL at
 * the tenant's connection string and provider, forwards the record to the matching DAL method and
 * returns the result untouched.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;

using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public class ApplicationModeService : IApplicationModeService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Every method reassigns this before reading it, so after a call it holds the context of
        /// the last record handled, and a value set from outside never decides which tenant is
        /// used.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<ApplicationMode> Get(ApplicationMode applicationMode)
        {
            // The record passed in picks the tenant, so even a Get filter needs the intended
            // TenantId.
            this.TContext = new TenantContextService().GetDalTenantContext(applicationMode.TenantId);
            
            // The located object is cast directly, so an instance that does not implement
            // IApplicationModeDAL throws InvalidCastException here.
            var obj = (IApplicationModeDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IApplicationModeDAL));
            // Connection string and provider are assigned before any DAL call because this is how
            // the shown code tells the instance which database to reach.
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            // A null or empty list from the DAL is returned as is.
            var retObj = obj.Get(applicationMode);
            return retObj;
        }

        public ApplicationMode Insert(ApplicationMode applicationMode)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(applicationMode.TenantId);
            
            var obj = (IApplicationModeDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IApplicationModeDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Insert(applicationMode);
            return retObj;
        }        

        public ApplicationMode Update(ApplicationMode applicationMode)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(applicationMode.TenantId);
            
            var obj = (IApplicationModeDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IApplicationModeDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Update(applicationMode);
            return retObj;
        }        

        public ApplicationMode Delete(ApplicationMode applicationMode)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(applicationMode.TenantId);
            
            var obj = (IApplicationModeDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IApplicationModeDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Delete(applicationMode);
            return retObj;
        }
    }
}
