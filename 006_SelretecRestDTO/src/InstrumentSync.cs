/*
 * CRUD lookup record for an instrument sync option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/InstrumentSync", "GET,POST,PUT,DELETE")]
    public class InstrumentSync  
    {
        public string InstrumentSyncId { get; set; }

        public string InstrumentSyncCode { get; set; }

        public string InstrumentSyncName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
