/*
 * Forwards TenantTierNotification requests to the ITenantTierNotificationService resolved from the
 * ServiceLocator. Each of the four methods assigns the required user to the service's User and
 * then calls Get, Insert, Update or Delete with the DTO. Get yields a list, and the other three
 * return the single object the service returns.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantTierNotificationDALProxy
    {
        /// <summary>
        /// The DTO parameter is named tenantNotification, but it carries a TenantTierNotification.
        /// Which of its fields filter the result is left to the service.
        /// </summary>
        public static List<TenantTierNotification> Get(TenantTierNotification tenantNotification, UserIdentity user)
        {
            ITenantTierNotificationService service = (ITenantTierNotificationService)ServiceLocator.GetInstance(typeof(ITenantTierNotificationService));
            service.User = user;
            return service.Get(tenantNotification);
        }

        public static TenantTierNotification Insert(TenantTierNotification tenantNotification, UserIdentity user)
        {
            ITenantTierNotificationService service = (ITenantTierNotificationService)ServiceLocator.GetInstance(typeof(ITenantTierNotificationService));
            service.User = user;
            return service.Insert(tenantNotification);
        }

        public static TenantTierNotification Update(TenantTierNotification tenantNotification, UserIdentity user)
        {
            ITenantTierNotificationService service = (ITenantTierNotificationService)ServiceLocator.GetInstance(typeof(ITenantTierNotificationService));
            service.User = user;
            return service.Update(tenantNotification);
        }

        public static TenantTierNotification Delete(TenantTierNotification tenantNotification, UserIdentity user)
        {
            ITenantTierNotificationService service = (ITenantTierNotificationService)ServiceLocator.GetInstance(typeof(ITenantTierNotificationService));
            service.User = user;
            // User must be set before Delete is called. Swapping these two lines would run the
            // delete with whatever User the instance held before.
            return service.Delete(tenantNotification);
        }
    }
}
