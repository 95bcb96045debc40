namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;

    /// <summary>
    /// The class TenantConnectionStringService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with TenantConnectionStringSPDAL class.
    /// </summary>
    public class TenantConnectionStringService : ITenantConnectionStringService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllTenantConnectionString corresponding to TenantConnectionString table.
        /// </summary>
        /// <param name=" tenantConnectionString"> TenantConnectionString entity contains all paramters and values list required to run
        /// sp - SpGetAllTenantConnectionString corresponding to TenantConnectionString table</param>
        /// <returns>TenantConnectionStringObjects Returns TenantConnectionString entity object.</returns>
        public List<TenantConnectionString> Get(TenantConnectionString tenantConnectionString)
        {
            // Get reads from the storage connection string from ConfigurationHelper, while insert,
            // update and delete below use the central database connection string. The provider is
            // the central one in all four methods.
            ITenantConnectionStringDAL daoObj = (ITenantConnectionStringDAL)ServiceLocator.GetInstance(typeof(ITenantConnectionStringDAL));
            daoObj.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(tenantConnectionString);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to TenantConnectionString table.
        /// </summary>
        /// <param name=" tenantConnectionString"> TenantConnectionString entity contains all paramters and values list required to run
        /// Insert corresponding to TenantConnectionString table</param>
        /// <returns>TenantConnectionString Returns TenantConnectionString entity object.</returns>
        public TenantConnectionString Insert(TenantConnectionString tenantConnectionString)
        {
            ITenantConnectionStringDAL daoObj = (ITenantConnectionStringDAL)ServiceLocator.GetInstance(typeof(ITenantConnectionStringDAL));
            // A null Status becomes true before insert, so a new connection entry is active unless
            // the caller sends false.
            if (tenantConnectionString.Status == null)
            { tenantConnectionString.Status = true; }
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Insert(tenantConnectionString);
            return notifications;
        }

        /// <summary>
        /// Method for Update corresponding to TenantConnectionString table.
        /// </summary>
        /// <param name=" tenantConnectionString"> TenantConnectionString entity contains all paramters and values list required to run
        /// Update corresponding to TenantConnectionString table</param>
        /// <returns>TenantConnectionString Returns TenantConnectionString entity object.</returns>
        public TenantConnectionString Update(TenantConnectionString tenantConnectionString)
        {
            // Update writes to the central database, not the storage connection used by Get.
            ITenantConnectionStringDAL daoObj = (ITenantConnectionStringDAL)ServiceLocator.GetInstance(typeof(ITenantConnectionStringDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(tenantConnectionString);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to TenantConnectionString table.
        /// </summary>
        /// <param name=" tenantConnectionString"> TenantConnectionString entity contains all paramters and values list required to run
        /// Delete corresponding to TenantConnectionString table</param>
        /// <returns>TenantConnectionString Returns TenantConnectionString entity object.</returns>
        public TenantConnectionString Delete(TenantConnectionString tenantConnectionString)
        {
            // Delete targets the central database, like insert and update.
            ITenantConnectionStringDAL daoObj = (ITenantConnectionStringDAL)ServiceLocator.GetInstance(typeof(ITenantConnectionStringDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(tenantConnectionString);
            return notifications;
        }


    }
}
