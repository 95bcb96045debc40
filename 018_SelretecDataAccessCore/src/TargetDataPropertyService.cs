/*
 * Stores and retrieves target data property records per tenant and prepares the entity on writes.
 * Every method resolves the tenant context from the entity's TenantId into TContext, gets an
 * ITargetDataPropertyDAL for the tenant's provider name and tier version, and sets its connection
 * string and provider. Get and Delete then forward the entity unchanged, while Insert and Update
 * first fill a rejected timestamp and may serialise InstrumentStatusDict into InstrumentStatus
 * with Json.NET before calling the DAL.
 */
namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.IDAL;
    using Selretec.IDataAccessServiceContract;
    using Selretec.Rest.DTO;
    using Newtonsoft.Json;
    using Selretec.DAL.Utilities;

    public class TargetDataPropertyService : ITargetDataPropertyService
    {

        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Holds the context of the most recent call only; each method assigns it afresh.
        /// </summary>
        public TenantContext TContext { get; set; }

        #endregion

        /// <summary>
        /// To Get the Entity
        /// </summary>
        /// <param name="targetDataProperty">Target Data Property entity</param>
        /// <returns></returns>
        public List<TargetDataProperty> Get(TargetDataProperty targetDataProperty)
        {
            TContext = new TenantContextService().GetDalTenantContext(targetDataProperty.TenantId);
            var repo = (ITargetDataPropertyDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ITargetDataPropertyDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Get(targetDataProperty);
            return result;
        }

        /// <summary>
        /// To insert the entity
        /// </summary>
        /// <param name="targetDataProperty"></param>
        /// <returns></returns>
        public TargetDataProperty Insert(TargetDataProperty targetDataProperty)
        {
            TContext = new TenantContextService().GetDalTenantContext(targetDataProperty.TenantId);

            var repo = (ITargetDataPropertyDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ITargetDataPropertyDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The date is kept if CommonHelper.IsValid accepts it; only a value it rejects is
            // replaced with the current UTC time, so callers can supply their own creation date.
            if (!CommonHelper.IsValid(targetDataProperty.CreatedDate))
            {
                targetDataProperty.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            // Serialisation happens only when the dictionary is non-null and InstrumentStatus is
            // null or empty; a caller-supplied InstrumentStatus string wins even if the dictionary
            // holds different data.
            if (targetDataProperty.InstrumentStatusDict != null && string.IsNullOrEmpty(targetDataProperty.InstrumentStatus))
            {
                // For example, a non-null dictionary with InstrumentStatus set to null leaves here
                // with InstrumentStatus holding the dictionary's JSON text, which is what the DAL
                // then receives.
                targetDataProperty.InstrumentStatus = JsonConvert.SerializeObject(targetDataProperty.InstrumentStatusDict);
            }

            var result = repo.Insert(targetDataProperty);
            return result;
        }

        /// <summary>
        /// To update the entity
        /// </summary>
        /// <param name="targetDataProperty"></param>
        /// <returns></returns>
        public TargetDataProperty Update(TargetDataProperty targetDataProperty)
        {

            TContext = new TenantContextService().GetDalTenantContext(targetDataProperty.TenantId);
            var repo = (ITargetDataPropertyDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ITargetDataPropertyDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Update touches UpdatedDate only, with the same rule as Insert: a date IsValid
            // accepts is kept and anything else becomes the current UTC time, while CreatedDate is
            // left as passed.
            if (!CommonHelper.IsValid(targetDataProperty.UpdatedDate))
            {
                targetDataProperty.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            // Same dictionary-to-JSON rule as on insert, so an update whose InstrumentStatus is
            // null or empty picks up the current dictionary contents.
            if (targetDataProperty.InstrumentStatusDict != null && string.IsNullOrEmpty(targetDataProperty.InstrumentStatus))
            {
                targetDataProperty.InstrumentStatus = JsonConvert.SerializeObject(targetDataProperty.InstrumentStatusDict);
            }

            var result = repo.Update(targetDataProperty);
            return result;
        }

        /// <summary>
        /// To delete the entity
        /// </summary>
        /// <param name="targetDataProperty"></param>
        /// <returns></returns>
        public TargetDataProperty Delete(TargetDataProperty targetDataProperty)
        {
            TContext = new TenantContextService().GetDalTenantContext(targetDataProperty.TenantId);
            var repo = (ITargetDataPropertyDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ITargetDataPropertyDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Delete does no date or status preparation; the entity goes to the DAL as received.
            var result = repo.Delete(targetDataProperty);
            return result;
        }
    }
}
