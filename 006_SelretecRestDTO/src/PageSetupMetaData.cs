/*
 * One page-setup key/value pair scoped by tenant, user and window on /PageSetupMetaData.
 * PageSetupSetting carries a Collections map for the same scope.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/PageSetupMetaData", "GET,POST,PUT,DELETE")]
    public class PageSetupMetaData
    {
        public string PageSetupMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public string PageSetupKey { get; set; }
        public string PageSetupValue { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
