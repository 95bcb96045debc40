/*
 * Gathers everything known about a tenant: its connection strings, tier versions, instruments and
 * details, plus the connection string and tier version currently chosen. Five GET routes fill
 * TenantId, ConnectionType, TierCode and VersionId from path segments in different combinations.
 * The typed reply is another TenantContext.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    [Route("/tenantContextTierCode/{TenantId}/{TierCode}/{VersionId}", "GET")]
    [Route("/tenantContextTierCode/{TenantId}/{TierCode}", "GET")]
    [Route("/tenantContext/{TenantId}/{ConnectionType}", "GET")]
    [Route("/tenantContext", "GET")]
    [Route("/tenantContext/{TenantId}", "GET")]
    
    public class TenantContext : IReturn<TenantContext>
    {
        /// <summary>
        /// The empty constructor creates none of the lists, so they stay null until they are
        /// assigned.
        /// </summary>
        public TenantContext()
        {
        }

        public string TenantId { get; set; }

        public string ConnectionType { get; set; }

        public string ConnectionName { get; set; }

        public string ProviderName { get; set; }

        public string TierCode { get; set; }

        public string VersionId { get; set; }

        public List<TenantConnectionString> TenantAllConnectionStrings { get; set; }

        public List<TenantTierVersion> TenantAllTierVersions { get; set; }

        public List<TenantInstrument> TenantAllInstruments { get; set; }

        /// <summary>
        /// The single chosen entry, next to the full lists above.
        /// </summary>
        public TenantConnectionString CurrentTenantConnectionString { get; set; }

        public TenantTierVersion CurrentTenantTierVersion { get; set; }

        public TenantDetails TenantDetails { get; set; }
    }
}
