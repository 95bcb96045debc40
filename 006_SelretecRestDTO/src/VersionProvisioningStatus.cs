/*
 * POST request that reports provisioning for a tenant, version, tier and instrument. It links a
 * tier notification and a list of attachment URLs.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/VersionProvisioningStatus", "POST")]
    public class VersionProvisioningStatus
    {
        public string TenantId { get; set; }
        public string VersionId { get; set; }
        public string TierCode { get; set; }
        public string InstrumentCode { get; set; }
        public string TenantTierNotificationId { get; set; }
        public List<string> AttachmentURLs { get; set; }
        /// <summary>
        /// A plain bool, so it reads false when a request omits it.
        /// </summary>
        public bool IsStandAlone { get; set; }
        public string ProvisionUniqueId { get; set; }
    }
}
