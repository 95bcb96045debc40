/*
 * POST-only request on /CommandCapability that ties a tenant and an instrument code to a map of
 * InstrumentCommand objects keyed by string.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/CommandCapability", "POST")]
    public class CommandCapability
    {
        public string TenantId { get; set; }
        public string InstrumentCode { get; set; }
        public Dictionary<string, InstrumentCommand> AllCommand { get; set; }
    }
}
