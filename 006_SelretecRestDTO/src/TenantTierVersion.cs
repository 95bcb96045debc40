/*
 * Records a tenant's tier version. It holds the deployment type, the paths to the input URL and
 * the library, the provisioning status, audit fields and a nullable status. It implements
 * ITenantTierVersion.
 */
using System;
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// It shares its fields with TenantTierVersionDAL but is served under a different route.
    /// </summary>
    [Route("/tenantTierVersion", "GET,POST,PUT,DELETE")]
    public class TenantTierVersion : ITenantTierVersion
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string TierCode { get; set; }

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

        public bool? Status { get; set; }
    }
}
