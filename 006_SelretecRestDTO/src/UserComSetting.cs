/*
 * Per-user communication setting on /UserComSetting, routed only for POST and DELETE; it holds a
 * SettingValue string, a ComSettings string map, a failure message and audit fields.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/UserComSetting", "POST,DELETE")]
    public class UserComSetting
    {
        public string UserComSettingId { get; set; }
        
        public string TenantId { get; set; }
        
        public string UserId { get; set; }
        
        public string SettingValue { get; set; }

        public string FailMessage { get; set; }

        public Dictionary<string, string> ComSettings { get; set; } 

        public string CreatedBy { get; set; }
        
        public DateTime? CreatedDate { get; set; }
        
        public string UpdatedBy { get; set; }
        
        public DateTime? UpdatedDate { get; set; }
    }   
}
