/*
 * A tenant- and user-scoped measurement-mode key/value record on /MeasurementModeMetaData. Unlike
 * the window-scoped metadata records, it has no WindowId.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/MeasurementModeMetaData", "GET,POST,PUT,DELETE")]
    public class MeasurementModeMetaData
    {
        public string MeasurementModeMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string MeasurementModeKey { get; set; }
        public string MeasurementModeValue { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
