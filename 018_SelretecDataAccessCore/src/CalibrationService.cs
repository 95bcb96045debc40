/*
 * Serves calibration records per tenant by sending each call to a tenant-specific data-access
 * object. Every public method follows the same sequence: resolve the tenant context from the
 * entity's TenantId, store it in TContext, ask ServiceLocator for an ICalibrationDAL matching the
 * tenant's provider name and tier version, give that object the tenant's connection string and
 * provider, then forward the entity and return the DAL's answer unchanged. No state outlasts a
 * call except TContext, which each call replaces.
 */
namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.IDAL;
    using Selretec.IDataAccessServiceContract;
    using Selretec.Rest.DTO;
    public class CalibrationService : ICalibrationService
    {

        #region Properties
        public UserIdentity User { get; set; }

        /// <summary>
        /// Holds the tenant context resolved by the most recent call; every method reassigns it
        /// before use, so its value reflects whichever TenantId was passed in last.
        /// </summary>
        public TenantContext TContext { get; set; }

        #endregion

        /// <summary>
        /// To Get the Entity
        /// </summary>
        /// <param name="calibration">Calibration entity</param>
        /// <returns></returns>
        public List<Calibration> Get(Calibration calibration)
        {
            // A null calibration argument throws NullReferenceException here, before any tenant
            // lookup or database work happens.
            TContext = new TenantContextService().GetDalTenantContext(calibration.TenantId);
            // The explicit cast throws InvalidCastException if the located instance does not
            // implement ICalibrationDAL; a null instance passes the cast and fails on the next
            // line instead.
            var repo = (ICalibrationDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ICalibrationDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Both ConnectionString and Provider are assigned before the DAL is called, so the
            // query runs with this tenant's connection details.
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // The incoming entity is handed over whole; how its fields select rows is left to the
            // DAL.
            var result = repo.Get(calibration);
            return result;
        }

        /// <summary>
        /// To insert the entity
        /// </summary>
        /// <param name="calibration"></param>
        /// <returns></returns>
        public Calibration Insert(Calibration calibration)
        {
            TContext = new TenantContextService().GetDalTenantContext(calibration.TenantId);

            var repo = (ICalibrationDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ICalibrationDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // No fields are defaulted in this service before the insert; whatever the caller set
            // is what reaches the DAL.
            var result = repo.Insert(calibration);
            return result;
        }

        /// <summary>
        /// To update the entity
        /// </summary>
        /// <param name="calibration"></param>
        /// <returns></returns>
        public Calibration Update(Calibration calibration)
        {

            TContext = new TenantContextService().GetDalTenantContext(calibration.TenantId);
            var repo = (ICalibrationDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ICalibrationDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Update(calibration);
            return result;
        }

        /// <summary>
        /// To delete the entity
        /// </summary>
        /// <param name="calibration"></param>
        /// <returns></returns>
        public Calibration Delete(Calibration calibration)
        {
            TContext = new TenantContextService().GetDalTenantContext(calibration.TenantId);
            var repo = (ICalibrationDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName,TContext.CurrentTenantTierVersion, typeof(ICalibrationDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var result = repo.Delete(calibration);
            return result;
        }

        /// <summary>
        /// To Get Last Calibration Date for the entity
        /// </summary>
        /// <param name="calibration"></param>
        /// <returns></returns>
        public LastCalibration GetLastCalibrationDate(Calibration calibration)
        {
            TContext = new TenantContextService().GetDalTenantContext(calibration.TenantId);
            var repo = (ICalibrationDAL)ServiceLocator.GetTenantInstance(TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion, typeof(ICalibrationDAL));
            repo.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            repo.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Uses the same tenant routing as the other methods but returns a LastCalibration
            // instead of a Calibration, produced entirely by the DAL from the given entity.
            var result = repo.GetLastCalibrationDate(calibration);
            return result;
        }
    }
}
