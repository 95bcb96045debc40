/*
 * CRUD lookup record for a measurement area option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/MeasurementArea", "GET,POST,PUT,DELETE")]
    public class MeasurementArea  
    {
        public string MeasurementAreaId { get; set; }

        public string MeasurementAreaCode { get; set; }

        public string MeasurementAreaName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
