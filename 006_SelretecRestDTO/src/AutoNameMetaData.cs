/*
 * Holds one auto-name key/value record scoped by tenant, user and window. ServiceStack binds it to
 * /AutoNameMetaData for GET, POST, PUT and DELETE.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/AutoNameMetaData", "GET,POST,PUT,DELETE")]
    public class AutoNameMetaData
    {
        public string AutoNameMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public string AutoNameMetaDataKey { get; set; }
        public string AutoNameMetaDataValue { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// The audit dates are nullable, so they stay null until assigned.
        /// </summary>
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
