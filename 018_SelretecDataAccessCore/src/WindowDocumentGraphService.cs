/*
 * Handles window document graph records for one tenant per call by delegating to an
 * IWindowDocumentGraphDAL. Each method maps the entity's TenantId to a tenant context kept in
 * TContext, asks ServiceLocator for the DAL that matches the context's provider name and tier
 * version, configures it with the tenant's connection string and provider, and returns the DAL's
 * result. None of the methods alter the entity or check the result before returning it.
 */
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{

    public class WindowDocumentGraphService : IWindowDocumentGraphService
    {

        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Set at the top of every method; it keeps the last resolved context after the call
        /// returns.
        /// </summary>
        public TenantContext TContext { get; set; }

        #endregion

        /// <summary>
        /// To Get the WindowDocumentGraph
        /// </summary>
        /// <param name="windowDocumentGraph">WindowDocumentGraph entity</param>
        /// <returns></returns>
        public List<WindowDocumentGraph> Get(WindowDocumentGraph windowDocumentGraph)
        {
            // TenantId is the only field read from the entity here; everything else about routing
            // comes from the returned tenant context.
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentGraph.TenantId);
            var repo = (IWindowDocumentGraphDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentGraphDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Provider is derived from the same ProviderName string that selected the DAL, so the
            // instance and its provider setting come from one value for each tenant.
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Get(windowDocumentGraph);
            return result;
        }

        /// <summary>
        /// To insert the WindowDocumentGraph
        /// </summary>
        /// <param name="windowDocumentGraph">WindowDocumentGraph Entity</param>
        /// <returns></returns>
        public WindowDocumentGraph Insert(WindowDocumentGraph windowDocumentGraph)
        {
            // Insert stamps no creation date here; any date on the graph record comes from the
            // caller or the DAL.
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentGraph.TenantId);

            var repo = (IWindowDocumentGraphDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentGraphDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var result = repo.Insert(windowDocumentGraph);
            return result;
        }

        /// <summary>
        /// To update the WindowDocumentGraph
        /// </summary>
        /// <param name="windowDocumentGraph">WindowDocumentGraph Entity</param>
        /// <returns></returns>
        public WindowDocumentGraph Update(WindowDocumentGraph windowDocumentGraph)
        {

            TContext = new TenantContextService().GetDalTenantContext(windowDocumentGraph.TenantId);
            // A null CurrentTenantConnectionString on the resolved context throws
            // NullReferenceException here, before the update reaches the DAL.
            var repo = (IWindowDocumentGraphDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentGraphDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Update(windowDocumentGraph);
            return result;
        }

        /// <summary>
        /// To delete the WindowDocumentGraph
        /// </summary>
        /// <param name="windowDocumentGraph">WindowDocumentGraph Entity</param>
        /// <returns></returns>
        public WindowDocumentGraph Delete(WindowDocumentGraph windowDocumentGraph)
        {
            TContext = new TenantContextService().GetDalTenantContext(windowDocumentGraph.TenantId);
            var repo = (IWindowDocumentGraphDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentGraphDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // The delete result is returned without inspection, so any failure shows up only in
            // what the DAL returns or throws.
            var result = repo.Delete(windowDocumentGraph);
            return result;
        }
    }
}
