/*
 * A tenant- and user-scoped start-up option key/value record on /StartUpOptionMetaData.
 * StartUpOptionSetting carries the same scope with a Collections map instead.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{

    [Route("/StartUpOptionMetaData", "GET,POST,PUT,DELETE")]
    public class StartUpOptionMetaData
    {
        public string StartUpOptionMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string StartUpOptionKey { get; set; }
        public string StartUpOptionValue { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
