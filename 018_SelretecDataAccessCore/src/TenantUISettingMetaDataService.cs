/*
 * Reads and writes tenant UI setting metadata by forwarding each call to an ITenantUISettingDAL.
 * Insert is the one method that changes its input before the DAL sees it, defaulting a missing
 * Status to true. Get, Update and Delete pass their argument through untouched.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
    /// <summary>
    /// Thin service over the tenant UI setting DAL. Each call resolves a fresh DAL instance and
    /// points it at the Selretec connection string and provider, so no connection state is kept
    /// between calls.
    /// </summary>
    public class TenantUISettingMetaDataService : ITenantUISettingMetaDataService
    {
        /// <summary>
        /// Part of the service contract; no method here reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        public List<TenantUISettingMetaData> Get(TenantUISettingMetaData tenantUISetting)
        {
            ITenantUISettingDAL tenantUISettingDAL = (ITenantUISettingDAL)ServiceLocator.GetInstance(typeof(ITenantUISettingDAL));
            tenantUISettingDAL.ConnectionString = Helper.GetSelretecConnectionString();
            tenantUISettingDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Returns the DAL's list directly, with no filtering or null check here.
            var lstTenantUISetting = tenantUISettingDAL.Get(tenantUISetting);
            return lstTenantUISetting;
        }

        public TenantUISettingMetaData Insert(TenantUISettingMetaData tenantUISetting)
        {
            ITenantUISettingDAL tenantUISettingDAL = (ITenantUISettingDAL)ServiceLocator.GetInstance(typeof(ITenantUISettingDAL));
            // A Status left null by the caller becomes true, so new settings are stored as active,
            // while an explicit false is kept. The default is written onto the caller's own
            // object, so after the call the caller sees Status true where it was null.
            if (!tenantUISetting.Status.HasValue)
            {
                tenantUISetting.Status = true;
            }
            tenantUISettingDAL.ConnectionString = Helper.GetSelretecConnectionString();
            tenantUISettingDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var tenantUISettingObj = tenantUISettingDAL.Insert(tenantUISetting);
            return tenantUISettingObj;
        }

        public TenantUISettingMetaData Update(TenantUISettingMetaData tenantUISetting)
        {
            ITenantUISettingDAL tenantUISettingDAL = (ITenantUISettingDAL)ServiceLocator.GetInstance(typeof(ITenantUISettingDAL));
            tenantUISettingDAL.ConnectionString = Helper.GetSelretecConnectionString();
            tenantUISettingDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Update and Delete send the argument to the DAL as is, without defaulting Status, so
            // a null Status reaches the DAL unchanged.
            var tenantUISettingObj = tenantUISettingDAL.Update(tenantUISetting);
            return tenantUISettingObj;
        }

        public TenantUISettingMetaData Delete(TenantUISettingMetaData tenantUISetting)
        {
            ITenantUISettingDAL tenantUISettingDAL = (ITenantUISettingDAL)ServiceLocator.GetInstance(typeof(ITenantUISettingDAL));
            tenantUISettingDAL.ConnectionString = Helper.GetSelretecConnectionString();
            tenantUISettingDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var tenantUISettingObj = tenantUISettingDAL.Delete(tenantUISetting);
            return tenantUISettingObj;
        }
    }
}
