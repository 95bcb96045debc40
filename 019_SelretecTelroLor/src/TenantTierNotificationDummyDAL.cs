/*
 * Satisfies ITenantTierNotificationDAL with no storage: Get always yields a new empty list, and
 * Insert, Update and Delete return the given notification untouched, so an inserted notification
 * is never returned by a later Get.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    public class TenantTierNotificationDummyDAL : ITenantTierNotificationDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<TenantTierNotification> Get(TenantTierNotification tenantNotification)
        {
            return new List<TenantTierNotification>();
        }
        /// <summary>
        /// No Id is assigned, so the returned notification keeps whatever Id it arrived with,
        /// possibly none.
        /// </summary>
        public TenantTierNotification Insert(TenantTierNotification tenantNotification)
        {
                return tenantNotification;
        }
        public TenantTierNotification Update(TenantTierNotification tenantNotification)
        {
            return tenantNotification;
        }
        public TenantTierNotification Delete(TenantTierNotification tenantNotification)
        {
            return tenantNotification;
        }
    }
}
