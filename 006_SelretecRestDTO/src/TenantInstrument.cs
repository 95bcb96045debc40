/*
 * Records which instrument and version a tenant has. It holds the deployment type, the paths to
 * the input URL and the library, the provisioning status and audit fields.
 */
using System;
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// Only GET, POST and PUT are routed, so this DTO has no DELETE.
    /// </summary>
    [Route("/tenantInstrument", "GET,POST,PUT")]
    public class TenantInstrument : ITenantInstrument
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string InstrumentCode { get; set; }

        public string VersionId { get; set; }

        public string DeploymentType { get; set; }

        public string InputUrlPath { get; set; }

        public string DllPath { get; set; }

        public string DllName { get; set; }

        public string ProvisioningStatus { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Nullable, unlike TenantDetails.Status, so "not set" can be told apart from false.
        /// </summary>
        public bool? Status { get; set; }
    }
}
