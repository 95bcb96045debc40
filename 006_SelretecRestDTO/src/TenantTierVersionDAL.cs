/*
 * Has the same fields as TenantTierVersion and also implements ITenantTierVersion, but is reached
 * through its own /tenantTierVersionDAL route, so the two can be handled separately.
 */
using System;
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    [Route("/tenantTierVersionDAL", "GET,POST,PUT,DELETE")]
    public class TenantTierVersionDAL : ITenantTierVersion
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
