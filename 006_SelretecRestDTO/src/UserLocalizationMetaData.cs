/*
 * A tenant- and user-scoped localization key/value record on /UserLocalizationMetaData. Its
 * grouped, GET-only form is UserLocalizationSetting, which uses a Collections map.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{    
    [Route("/UserLocalizationMetaData", "GET,POST,PUT,DELETE")]
    public class UserLocalizationMetaData
    {
        public string UserLocalizationMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string UserLocalizationMetaDataKey { get; set; }
        public string UserLocalizationMetaDataValue { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
