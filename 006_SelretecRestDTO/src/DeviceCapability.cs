/*
 * POST-only request on /DeviceCapability pairing tenant, user and instrument ids with an open map
 * of capability values typed as object.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/DeviceCapability", "POST")]
    public class DeviceCapability
    {
        #region Properties
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string InstrumentId { get; set; }
        public Dictionary<string, object> Capability { get; set; }
        #endregion
    }
}
