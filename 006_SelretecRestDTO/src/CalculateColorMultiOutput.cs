/*
 * Result shape for multi-target calculation, holding one CalculateColorOutput per string key.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/CalculateColorMultiOutput", "GET,POST,PUT,DELETE")]
    public class CalculateColorMultiOutput
    {
        public Dictionary<string,CalculateColorOutput> AllColorDataOutput { get; set; }
    }
}
