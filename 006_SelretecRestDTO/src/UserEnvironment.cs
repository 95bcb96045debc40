using System;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// Instrument environment of a tenant tier; Patch keeps one active row (Status) per tenant, tier and instrument code.
    /// </summary>
    public class UserEnvironment
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string TierCode { get; set; }

        public string InstrumentCode { get; set; }

        public DateTime? CreatedOn { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public bool? Status { get; set; }
    }
}
