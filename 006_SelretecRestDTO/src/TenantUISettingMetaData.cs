/*
 * One stored key/value row of tenant UI settings for a version. TenantUISetting gathers such rows
 * into a single map.
 */
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// TenantId can come from the path for GET. The base route accepts the full set of CRUD verbs.
    /// </summary>
    [Api("GET or DELETE a single tenantUISetting by Id. Use POST to create a new tenantUISetting and PUT to update it")]
    [Route("/tenantUISettingMetaData/{TenantId}", "GET")]
    [Route("/tenantUISettingMetaData", "GET,POST,PUT,DELETE")]
    public class TenantUISettingMetaData
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string VersionId { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public bool? Status { get; set; }


    }
    
}
