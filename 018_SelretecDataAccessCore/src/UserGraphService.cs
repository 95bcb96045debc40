/*
 * Passes user graph records straight through to the tenant's IUserGraphDAL for Get, Insert, Update
 * and Delete. Each method resolves the tenant context from the record's TenantId into TContext. It
 * picks the DAL through ServiceLocator by provider name and tier version, and sets that DAL's
 * connection string and provider before forwarding. Unlike the sample and target services, no
 * dates are defaulted and no JSON is built here.
 */
using System.Collections.Generic;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Newtonsoft.Json;

namespace Selretec.DataAccessCore
{
    public class UserGraphService : IUserGraphService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Reassigned on every call to the context of the record's tenant; it carries no state from
        /// one call to the next that the methods rely on.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<UserGraph> Get(UserGraph userGraph)
        {
            // A fresh TenantContextService is created per call, and the record's TenantId selects
            // the tenant.
            TContext = new TenantContextService().GetDalTenantContext(userGraph.TenantId);
            // The cast turns the located object into IUserGraphDAL; a non-matching type throws
            // InvalidCastException.
            IUserGraphDAL dalInstance = (IUserGraphDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserGraphDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            List<UserGraph> listOfUserGraph = dalInstance.Get(userGraph);
            return listOfUserGraph;
        }

        public UserGraph Insert(UserGraph userGraph)
        {
            TContext = new TenantContextService().GetDalTenantContext(userGraph.TenantId);
            IUserGraphDAL dalInstance = (IUserGraphDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserGraphDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Insert adds no CreatedDate default, so whatever dates the caller set are what the
            // DAL receives.
            UserGraph insertedUserGraph = dalInstance.Insert(userGraph);
            return insertedUserGraph;
        }

        public UserGraph Update(UserGraph userGraph)
        {
            TContext = new TenantContextService().GetDalTenantContext(userGraph.TenantId);
            IUserGraphDAL dalInstance = (IUserGraphDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserGraphDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Update likewise leaves UpdatedDate to the caller.
            UserGraph updatedUserGraph = dalInstance.Update(userGraph);
            return updatedUserGraph;
        }

        public UserGraph Delete(UserGraph userGraph)
        {
            TContext = new TenantContextService().GetDalTenantContext(userGraph.TenantId);
            IUserGraphDAL dalInstance = (IUserGraphDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserGraphDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The returned record is whatever the DAL hands back from its delete.
            UserGraph deletedUserGraph = dalInstance.Delete(userGraph);
            return deletedUserGraph;
        }
    }
}
