/*
 * POST request that carries one instrument command, the instrument it belongs to and the tenant,
 * for formatting.
 */
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/FormatInputCommand", "POST")]
    public class FormatInputCommand
    {
        public string TenantId { get; set; }
        public string InstrumentCode { get; set; }
        public InstrumentCommand InstrumentCmd { get; set; }
        public Instrument instrument { get; set; }
    }
}
