/*
 * GET-only /UserLocalizationSetting request carrying a tenant, a user and a string map that is
 * null until set.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/UserLocalizationSetting", "GET")]
    public class UserLocalizationSetting
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public Dictionary<string, string> Collections { get; set; }
    }

}
