/*
 * Holds a notice for a tenant, tier, version and instrument, with a caption, content, an optional
 * start and end date, audit fields and a nullable status.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/tenantTierNotification", "GET,POST,PUT,DELETE")]
    public class TenantTierNotification  
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string TierCode { get; set; }

        public string VersionId { get; set; }

        public string InstrumentCode { get; set; }

        public string Caption { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// Both dates are nullable, so a notice can leave either end of its period open.
        /// </summary>
        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public bool? Status { get; set; }
    }

        
}
