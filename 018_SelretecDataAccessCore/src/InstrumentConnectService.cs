/*
 * Gives per-tenant access to instrument connection records through IInstrumentConnectDAL. Get,
 * Insert, Update and Delete share one sequence: fetch the tenant context for the entity's TenantId
 * into TContext, locate the DAL by provider name, tier version and interface type, hand it the
 * tenant's connection string and provider, then call the matching DAL method and return its result
 * untouched. Because every method resolves the tenant itself, calls can be made in any order on
 * one instance.
 */
namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.IDAL;
    using Selretec.IDataAccessServiceContract;
    using Selretec.Rest.DTO;
    public class InstrumentConnectService : IInstrumentConnectService
    {

        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Replaced on each call; reading it tells only which tenant the latest operation used.
        /// </summary>
        public TenantContext TContext { get; set; }

        #endregion

        /// <summary>
        /// To Get the Entity
        /// </summary>
        /// <param name="instrumentConnect">InstrumentConnect entity</param>
        /// <returns></returns>
        public List<InstrumentConnect> Get(InstrumentConnect instrumentConnect)
        {
            // A new TenantContextService is created on every call, and the entity's TenantId is
            // the only input that picks the tenant.
            TContext = new TenantContextService().GetDalTenantContext(instrumentConnect.TenantId);
            var repo = (IInstrumentConnectDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IInstrumentConnectDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // The list comes straight from the DAL; no count check or null check is applied here.
            var result = repo.Get(instrumentConnect);
            return result;
        }

        /// <summary>
        /// To insert the entity
        /// </summary>
        /// <param name="instrumentConnect"></param>
        /// <returns></returns>
        public InstrumentConnect Insert(InstrumentConnect instrumentConnect)
        {
            TContext = new TenantContextService().GetDalTenantContext(instrumentConnect.TenantId);

            var repo = (IInstrumentConnectDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IInstrumentConnectDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var result = repo.Insert(instrumentConnect);
            return result;
        }

        /// <summary>
        /// To update the entity
        /// </summary>
        /// <param name="instrumentConnect"></param>
        /// <returns></returns>
        public InstrumentConnect Update(InstrumentConnect instrumentConnect)
        {

            // Update sets no timestamps or other fields before forwarding, so the entity reaches
            // the DAL exactly as the caller built it.
            TContext = new TenantContextService().GetDalTenantContext(instrumentConnect.TenantId);
            var repo = (IInstrumentConnectDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IInstrumentConnectDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Update(instrumentConnect);
            return result;
        }

        /// <summary>
        /// To delete the entity
        /// </summary>
        /// <param name="instrumentConnect"></param>
        /// <returns></returns>
        public InstrumentConnect Delete(InstrumentConnect instrumentConnect)
        {
            TContext = new TenantContextService().GetDalTenantContext(instrumentConnect.TenantId);
            var repo = (IInstrumentConnectDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IInstrumentConnectDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Returns the DAL's InstrumentConnect from the delete; what that object contains after
            // removal is decided by the DAL.
            var result = repo.Delete(instrumentConnect);
            return result;
        }
    }
}
