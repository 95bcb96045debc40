/*
 * An observer/illuminant key/value record scoped by tenant, user and window on
 * /ObserverIlluminantMetaData. ObserverIlluminantSetting carries the same scope with a Collections
 * map instead of one key and value.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/ObserverIlluminantMetaData", "GET,POST,PUT,DELETE")]
    public class ObserverIlluminantMetaData
    {
        public string ObserverIlluminantMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public string ObserverIlluminantKey { get; set; }
        public string ObserverIlluminantValue { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
