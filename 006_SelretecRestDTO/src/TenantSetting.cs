/*
 * Delivers a tenant's settings for a version as one name/value map. GET can take TenantId from the
 * path.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/TenantSetting/{TenantId}", "GET")]
    [Route("/TenantSetting", "GET,POST")]
    public class TenantSetting : IReturn<TenantSetting>
    {
        /// <summary>
        /// Only GET and POST are routed.
        /// </summary>
        public string TenantId { get; set; }

        public string VersionId { get; set; }

        public Dictionary<string, object> NameValueCollection { get; set; }

        public bool? Status { get; set; }
    }
}
