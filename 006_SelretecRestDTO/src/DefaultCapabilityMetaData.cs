/*
 * CRUD record that stores one default capability as a code/value pair for a tenant and instrument,
 * with audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DefaultCapabilityMetaData", "GET,POST,PUT,DELETE")]
    public class DefaultCapabilityMetaData  
    {
        public string DefaultCapabilityId { get; set; }

        public string TenantId { get; set; }

        public string InstrumentId { get; set; }

        public string InstrumentCapabilityCode { get; set; }

        public string InstrumentCapabilityValue { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// The audit dates are nullable, so a record that was never updated can leave UpdatedDate
        /// empty.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
