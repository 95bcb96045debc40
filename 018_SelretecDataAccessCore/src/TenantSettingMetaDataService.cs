namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;

    /// <summary>
    /// The class TenantSettingMetaDataService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with TenantSettingMetaDataSPDAL class.
    /// </summary>
    public class TenantSettingMetaDataService : ITenantSettingMetaDataService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllTenantSettingMetaData corresponding to TenantSettingMetaData table.
        /// </summary>
        /// <param name=" tenantSettingMetaData"> TenantSettingMetaData entity contains all paramters and values list required to run
        /// sp - SpGetAllTenantSettingMetaData corresponding to TenantSettingMetaData table</param>
        /// <returns>TenantSettingMetaDataObjects Returns TenantSettingMetaData entity object.</returns>
        public List<TenantSettingMetaData> Get(TenantSettingMetaData tenantSettingMetaData)
        {
            // This class uses the ITenantSettingDAL interface for the TenantSettingMetaData table,
            // in the central database.
            ITenantSettingDAL daoObj = (ITenantSettingDAL)ServiceLocator.GetInstance(typeof(ITenantSettingDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(tenantSettingMetaData);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to TenantSettingMetaData table.
        /// </summary>
        /// <param name=" tenantSettingMetaData"> TenantSettingMetaData entity contains all paramters and values list required to run
        /// Insert corresponding to TenantSettingMetaData table</param>
        /// <returns>TenantSettingMetaData Returns TenantSettingMetaData entity object.</returns>
        public TenantSettingMetaData Insert(TenantSettingMetaData tenantSettingMetaData)
        {
            ITenantSettingDAL daoObj = (ITenantSettingDAL)ServiceLocator.GetInstance(typeof(ITenantSettingDAL));
            // A missing Status is set to true before insert, so new settings are active by
            // default.
            if (tenantSettingMetaData.Status == null)
            {
                tenantSettingMetaData.Status = true;
            }
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Insert(tenantSettingMetaData);
            return notifications;
        }

        /// <summary>
        /// Method for Update corresponding to TenantSettingMetaData table.
        /// </summary>
        /// <param name=" tenantSettingMetaData"> TenantSettingMetaData entity contains all paramters and values list required to run
        /// Update corresponding to TenantSettingMetaData table</param>
        /// <returns>TenantSettingMetaData Returns TenantSettingMetaData entity object.</returns>
        public TenantSettingMetaData Update(TenantSettingMetaData tenantSettingMetaData)
        {
            // Update sends Status as given; a null is not defaulted here.
            ITenantSettingDAL daoObj = (ITenantSettingDAL)ServiceLocator.GetInstance(typeof(ITenantSettingDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(tenantSettingMetaData);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to TenantSettingMetaData table.
        /// </summary>
        /// <param name=" tenantSettingMetaData"> TenantSettingMetaData entity contains all paramters and values list required to run
        /// Delete corresponding to TenantSettingMetaData table</param>
        /// <returns>TenantSettingMetaData Returns TenantSettingMetaData entity object.</returns>
        public TenantSettingMetaData Delete(TenantSettingMetaData tenantSettingMetaData)
        {
            // Delete goes to the central store like the other methods.
            ITenantSettingDAL daoObj = (ITenantSettingDAL)ServiceLocator.GetInstance(typeof(ITenantSettingDAL));            
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(tenantSettingMetaData);
            return notifications;
        }       
    }
}
