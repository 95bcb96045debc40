/*
 * GET-only request whose typed reply combines a tenant's UI settings with the custom fields of one
 * page, under a nullable status.
 */
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Api("GET or DELETE a single TenantUIMetaData by Id. Use POST to create a new TenantUIMetaData and PUT to update it")]
    [Route("/tenantUIConfig", "GET")]
    [Route("/tenantUIConfig/{TenantId}", "GET")]
    public class TenantUIConfig: IReturn<TenantUIConfig>
    {
        public string TenantId { get; set; }

        public string PageId { get; set; }

        public TenantUISetting TenantUISetting { get; set; }

        public DataViewField PageCustomFields { get; set; }

        public bool? Status { get; set; }
    }
}
