/*
 * Routes periodic calibration settings to a tenant-specific IPeriodicCalibrationSettingDAL. Each
 * method resolves the tenant from the setting's TenantId, locates the DAL for that tenant's
 * provider and tier version, sets its connection string and provider, then delegates. Get, Insert,
 * Update and Delete pass results through unchanged. Upsert uses one configured DAL for an
 * existence check followed by either an insert or an update.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;

using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public class PeriodicCalibrationSettingService : IPeriodicCalibrationSettingService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Overwritten at the start of every method, so it reflects only the tenant of the latest
        /// call.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<PeriodicCalibrationSetting> Get(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            // Tenant selection comes from the setting itself, so TenantId must already be set on
            // whatever is passed in, filters included.
            this.TContext = new TenantContextService().GetDalTenantContext(periodicCalibrationSetting.TenantId);
            
            // The cast fails with InvalidCastException if the located instance does not implement
            // IPeriodicCalibrationSettingDAL.
            var obj = (IPeriodicCalibrationSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IPeriodicCalibrationSettingDAL));
            // Both assignments must come before the DAL call, because they give the instance the
            // database it works against.
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Get(periodicCalibrationSetting);
            return retObj;
        }

        public PeriodicCalibrationSetting Insert(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(periodicCalibrationSetting.TenantId);
            
            var obj = (IPeriodicCalibrationSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IPeriodicCalibrationSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Insert(periodicCalibrationSetting);
            return retObj;
        }        

        public PeriodicCalibrationSetting Update(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(periodicCalibrationSetting.TenantId);
            
            var obj = (IPeriodicCalibrationSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IPeriodicCalibrationSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Update(periodicCalibrationSetting);
            return retObj;
        }        

        public PeriodicCalibrationSetting Delete(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(periodicCalibrationSetting.TenantId);
            
            var obj = (IPeriodicCalibrationSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IPeriodicCalibrationSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Delete(periodicCalibrationSetting);
            return retObj;
        }

        /// <summary>
        /// Writes one record, chosen by whether the DAL reports an existing match for this setting.
        /// The insert-or-update decision is made here rather than by the caller.
        /// </summary>
        public PeriodicCalibrationSetting Upsert(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(periodicCalibrationSetting.TenantId);

            var obj = (IPeriodicCalibrationSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IPeriodicCalibrationSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);

            // The DAL returns the id of a matching record as a string; what counts as a match is
            // decided inside the DAL.
            var id = obj.IsperiodicCalibrationSettingRecordExist(periodicCalibrationSetting);

            PeriodicCalibrationSetting objPeriodic = null;
            // A null or empty id means no match, so a new record is inserted. For example, an id
            // of "" leads to Insert, while any non-empty id leads to Update.
            if (string.IsNullOrEmpty(id))
            {
                objPeriodic = obj.Insert(periodicCalibrationSetting);
            }
            else
            {
                // The found id is copied onto the incoming object before Update so that the write
                // targets the existing row. This overwrites any PeriodicCalibrationSettingId the
                // caller supplied.
                periodicCalibrationSetting.PeriodicCalibrationSettingId = id;
                objPeriodic = obj.Update(periodicCalibrationSetting);
            }

            // Returns whatever Insert or Update produced. The caller cannot tell from the result
            // alone which branch ran.
            return objPeriodic;
        }
    }
}
