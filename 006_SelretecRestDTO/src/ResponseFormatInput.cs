/*
 * POST request for formatting a response. It carries the tenant, the instrument, both command
 * shapes and a map of input values.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/ResponseFormatInput", "POST")]
    public class ResponseFormatInput
    {
        public string TenantId { get; set; }
        public string InstrumentCode { get; set; }
        public string ComInstrumentType { get; set; }
        public InstrumentCommand InstrumentCmd { get; set; }
        public CommunicationCommand CommunicationCmd { get; set; }
        public Dictionary<string, object> InputValue { get; set; } 
    }
}
