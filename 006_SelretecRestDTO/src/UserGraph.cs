/*
 * Records which graph a user has within a tenant, identified by GraphCode, DllName and VersionId
 * strings, with audit fields, on /UserGraph for four verbs.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/UserGraph", "GET,POST,PUT,DELETE")]
    public class UserGraph
    {
        public string UserGraphId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }        
        public string GraphCode { get; set; }
        public string DllName { get; set; }
        public string VersionId { get; set; }        
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
