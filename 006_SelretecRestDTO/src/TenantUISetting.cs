using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// A tenant's UI settings for a version as a name/value map. It has no Route of its own and is
    /// embedded in TenantUIConfig.
    /// </summary>
    public class TenantUISetting: IReturn<TenantUISetting>
    {
        public string TenantId { get; set; }

        public string VersionId { get; set; }

        public Dictionary<string,object> NameValueCollection { get; set; }

        public bool? Status { get; set; }
    }
    
}
