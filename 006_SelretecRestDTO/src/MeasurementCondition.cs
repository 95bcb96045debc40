/*
 * CRUD lookup record for a measurement condition option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/MeasurementCondition", "GET,POST,PUT,DELETE")]
    public class MeasurementCondition  
    {
        public string MeasurementConditionId { get; set; }

        public string MeasurementConditionCode { get; set; }

        public string MeasurementConditionName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
