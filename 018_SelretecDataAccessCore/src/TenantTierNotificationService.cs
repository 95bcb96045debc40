namespace Selretec.DataAccessCore
{
    using System;
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;
    using Selretec.DAL.Utilities;

    /// <summary>
    /// The class TenantTierNotificationService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with TenantTierNotificationSPDAL class.
    /// </summary>
    public class TenantTierNotificationService : ITenantTierNotificationService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllTenantTierNotification corresponding to TenantTierNotification table.
        /// </summary>
        /// <param name=" tenantNotification"> TenantTierNotification entity contains all paramters and values list required to run
        /// sp - SpGetAllTenantTierNotification corresponding to TenantTierNotification table</param>
        /// <returns>TenantTierNotificationObjects Returns TenantTierNotification entity object.</returns>
        public List<TenantTierNotification> Get(TenantTierNotification tenantNotification)
        {
            // Notifications are read from the central database.
            ITenantTierNotificationDAL daoObj = (ITenantTierNotificationDAL)ServiceLocator.GetInstance(typeof(ITenantTierNotificationDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(tenantNotification);
            return notifications;
        }


        /// <summary>
        /// Method for Insert corresponding to TenantTierNotification table.
        /// </summary>
        /// <param name=" tenantNotification"> TenantTierNotification entity contains all paramters and values list required to run
        /// Insert corresponding to TenantTierNotification table</param>
        /// <returns>TenantTierNotification Returns TenantTierNotification entity object.</returns>
        public TenantTierNotification Insert(TenantTierNotification tenantNotification)
        {
            ITenantTierNotificationDAL daoObj = (ITenantTierNotificationDAL)ServiceLocator.GetInstance(typeof(ITenantTierNotificationDAL));
            // A null Status defaults to true, so a new notification is active unless false is
            // sent.
            if (tenantNotification.Status == null)
            { tenantNotification.Status = true; }
            // When StartDate is not valid, as judged by CommonHelper.IsValid, the notification
            // starts now in UTC. Otherwise the given value is converted to UTC. A value whose Kind
            // is Unspecified is treated as local time by ToUniversalTime.
            if (!CommonHelper.IsValid(tenantNotification.StartDate))
            { tenantNotification.StartDate = DateTime.UtcNow; }
            else
            { tenantNotification.StartDate = tenantNotification.StartDate.Value.ToUniversalTime(); }
            // CreatedOn is always replaced by the current UTC time.
            tenantNotification.CreatedOn = DateTime.UtcNow;
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Insert(tenantNotification);
            return notifications;
        }

        /// <summary>
        /// Method for Update corresponding to TenantTierNotification table.
        /// </summary>
        /// <param name=" tenantNotification"> TenantTierNotification entity contains all paramters and values list required to run
        /// Update corresponding to TenantTierNotification table</param>
        /// <returns>TenantTierNotification Returns TenantTierNotification entity object.</returns>

        public TenantTierNotification Update(TenantTierNotification tenantNotification)
        {            
            // Update stamps only UpdatedOn. StartDate is not converted to UTC here as it is on
            // insert, so it is stored as sent.
            ITenantTierNotificationDAL daoObj = (ITenantTierNotificationDAL)ServiceLocator.GetInstance(typeof(ITenantTierNotificationDAL));
            tenantNotification.UpdatedOn = DateTime.UtcNow;
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(tenantNotification);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to TenantTierNotification table.
        /// </summary>
        /// <param name=" tenantNotification"> TenantTierNotification entity contains all paramters and values list required to run
        /// Delete corresponding to TenantTierNotification table</param>
        /// <returns>TenantTierNotification Returns TenantTierNotification entity object.</returns>

        public TenantTierNotification Delete(TenantTierNotification tenantNotification)
        {
            // Delete applies no changes to the entity before the call.
            ITenantTierNotificationDAL daoObj = (ITenantTierNotificationDAL)ServiceLocator.GetInstance(typeof(ITenantTierNotificationDAL));            
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(tenantNotification);
            return notifications;
        }


    }
}
