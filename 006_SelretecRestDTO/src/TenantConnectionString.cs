/*
 * Stores one connection string for a tenant, identified by connection type and name and paired
 * with a provider name.
 */
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// TenantId and ConnectionType can be bound from the path, so GET can narrow the results to one
    /// tenant or to one type.
    /// </summary>
    [Route("/tenantConnectionString/{TenantId}/{ConnectionType}", "GET")]
    [Route("/tenantConnectionString", "GET,POST,PUT,DELETE")]
    [Route("/tenantConnectionString/{TenantId}", "GET")]
    public class TenantConnectionString : ITenantConnectionString
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string ConnectionType { get; set; }

        public string ConnectionName { get; set; }

        public string ConnectionString { get; set; }

        public string ProviderName { get; set; }

        public bool? Status { get; set; }
    }
}
