/*
 * CRUD lookup record for a stop bit option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/StopBit", "GET,POST,PUT,DELETE")]
    public class StopBit  
    {
        public string StopBitId { get; set; }

        public string StopBitCode { get; set; }

        public string StopBitName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
