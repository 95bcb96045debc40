/*
 * Manages window document records per tenant through IWindowDocumentDAL, stamping dates on writes.
 * Each method resolves the tenant context from the entity's TenantId into TContext, obtains the
 * DAL for the tenant's provider name and tier version, and gives it the tenant's connection string
 * and provider. Insert and Update then set CreatedDate or UpdatedDate from Helper.GetSqlDate on
 * the caller's own object before the DAL call, while Get and Delete pass the entity through as is.
 */
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;


namespace Selretec.DataAccessCore
{
    public class WindowDocumentService : IWindowDocumentService
    {

        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Reassigned by each method, so it describes only the tenant of the latest call.
        /// </summary>
        public TenantContext TContext { get; set; }

        #endregion

        /// <summary>
        /// To Get the Entity
        /// </summary>
        /// <param name="windowDocument">WindowDocument entity</param>
        /// <returns></returns>
        public List<WindowDocument> Get(WindowDocument windowDocument)
        {
            TContext = new TenantContextService().GetDalTenantContext(windowDocument.TenantId);
            // The located object must implement IWindowDocumentDAL or the cast throws
            // InvalidCastException.
            var repo = (IWindowDocumentDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Get(windowDocument);
            return result;
        }

        /// <summary>
        /// To insert the entity
        /// </summary>
        /// <param name="windowDocument"></param>
        /// <returns></returns>
        public WindowDocument Insert(WindowDocument windowDocument)
        {
            TContext = new TenantContextService().GetDalTenantContext(windowDocument.TenantId);

            var repo = (IWindowDocumentDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // CreatedDate is overwritten even when the caller already set one, and the change is
            // made on the passed-in object, so the caller sees the new value afterwards.
            windowDocument.CreatedDate = Helper.GetSqlDate();
            var result = repo.Insert(windowDocument);
            return result;
        }

        /// <summary>
        /// To update the entity
        /// </summary>
        /// <param name="windowDocument"></param>
        /// <returns></returns>
        public WindowDocument Update(WindowDocument windowDocument)
        {

            TContext = new TenantContextService().GetDalTenantContext(windowDocument.TenantId);
            var repo = (IWindowDocumentDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Only UpdatedDate is stamped here; CreatedDate reaches the DAL with whatever value
            // the caller supplied.
            windowDocument.UpdatedDate = Helper.GetSqlDate();
            var result = repo.Update(windowDocument);
            return result;
        }

        /// <summary>
        /// To delete the entity
        /// </summary>
        /// <param name="windowDocument"></param>
        /// <returns></returns>
        public WindowDocument Delete(WindowDocument windowDocument)
        {
            TContext = new TenantContextService().GetDalTenantContext(windowDocument.TenantId);
            var repo = (IWindowDocumentDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(IWindowDocumentDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Delete sets no date and forwards the entity unchanged, and the DAL's returned
            // WindowDocument is passed back.
            var result = repo.Delete(windowDocument);
            return result;
        }
    }
}
