/*
 * Connects Target records to the data layer of the tenant each record belongs to, through Get,
 * Insert, Update and Delete. Every method resolves the tenant context from target.TenantId into
 * TContext. It then obtains an ITargetDAL from ServiceLocator by provider name and tier version,
 * and sets the DAL's connection string and provider from that context before calling it. Insert
 * and Update additionally default a timestamp and derive TargetData from SpectralData.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
    public class TargetService : ITargetService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Holds whichever tenant context the last call resolved; each method overwrites it before
        /// use.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<Target> Get(Target target)
        {
            TContext = new TenantContextService().GetDalTenantContext(target.TenantId);
            // The located instance is cast to ITargetDAL, so a registration of another type fails
            // with InvalidCastException at this point.
            ITargetDAL dalInstance = (ITargetDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ITargetDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Connection string and provider both come from the same CurrentTenantConnectionString
            // entry, which keeps the database and its provider aligned.
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            List<Target> listOfTarget = dalInstance.Get(target);
            return listOfTarget;
        }

        public Target Insert(Target target)
        {
            TContext = new TenantContextService().GetDalTenantContext(target.TenantId);
            ITargetDAL dalInstance = (ITargetDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ITargetDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // If the caller supplied a CreatedDate that passes IsValid, it is kept; otherwise the
            // current time from CommonHelper is used.
            if (!target.CreatedDate.IsValid())
            {
                target.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            // TargetData is filled from SpectralData only if it is still null or empty. A caller
            // that already sent TargetData text keeps that text, and a null SpectralData leaves
            // TargetData as it is.
            if (target.SpectralData != null && string.IsNullOrEmpty(target.TargetData))
            {
                target.TargetData = JsonConvert.SerializeObject(target.SpectralData);
            }
            Target insertedTarget = dalInstance.Insert(target);
            return insertedTarget;
        }

        public Target Update(Target target)
        {
            TContext = new TenantContextService().GetDalTenantContext(target.TenantId);
            ITargetDAL dalInstance = (ITargetDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ITargetDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Mirrors the Insert rule but for UpdatedDate; CreatedDate is not touched.
            if (!target.UpdatedDate.IsValid())
            {
                target.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
            }
            if (target.SpectralData != null && string.IsNullOrEmpty(target.TargetData))
            {
                target.TargetData = JsonConvert.SerializeObject(target.SpectralData);
            }
            Target updatedTarget = dalInstance.Update(target);
            return updatedTarget;
        }

        public Target Delete(Target target)
        {
            TContext = new TenantContextService().GetDalTenantContext(target.TenantId);
            ITargetDAL dalInstance = (ITargetDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(ITargetDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Delete forwards the target unchanged, with no date defaults or serialization.
            Target deletedTarget = dalInstance.Delete(target);
            return deletedTarget;
        }
    }
}
