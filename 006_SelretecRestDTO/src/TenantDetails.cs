/*
 * Tenant profile with codes, a name, URL fields, a product-admin flag and a status. It is served
 * through CRUD on /tenantDetails.
 */
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    [Route("/tenantDetails", "GET,POST,PUT,DELETE")]
    public class TenantDetails : ITenantDetails, IReturn<TenantDetails>
    {
        public string TenantId { get; set; }

        public string TenantSysCode { get; set; }

        public string TenantCode { get; set; }

        public string TenantName { get; set; }

        public bool IsProductAdmin { get; set; }

        public string URL { get; set; }

        public string Website { get; set; }

        /// <summary>
        /// Plain bools, so both read false when a request omits them.
        /// </summary>
        public bool Status { get; set; }
    }
}
