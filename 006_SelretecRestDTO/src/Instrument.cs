/*
 * POST request on /instrument naming the tenant, instrument, command and type with an
 * object-valued input map; IReturn<InstrumentCommand> declares the reply type.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/instrument", "POST")]
    public class Instrument : IReturn<InstrumentCommand>
    {
        public string TenantId { get; set; }
        public string InstrumentCode { get; set; }
        public string CommandCode { get; set; }
        public string ComInstrumentType { get; set; }
        public Dictionary<string, object> InputValue { get; set; }
    }
}
