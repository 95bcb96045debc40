/*
 * POST-only /ComList carries a list of COM ports, each with a port name and an instrument type,
 * plus an error message string.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/ComList", "POST")]
    public class ComList
    {
        public List<ComPortDetail> ConnectedComPorts { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class ComPortDetail
    {
        public string ComPort { get; set; }
        public string ComInstrumentType { get; set; }
    }
}
