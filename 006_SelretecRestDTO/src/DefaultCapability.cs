/*
 * GET request for the default capabilities of one tenant and instrument, returned as a
 * name-to-value map.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DefaultCapability", "GET")]
    public class DefaultCapability
    {
        public string TenantId { get; set; }
        public string InstrumentId { get; set; }
        public Dictionary<string, object> Collection { get; set; }
    }
}
