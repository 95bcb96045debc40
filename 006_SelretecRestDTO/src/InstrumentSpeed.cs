/*
 * CRUD lookup record for an instrument speed option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/InstrumentSpeed", "GET,POST,PUT,DELETE")]
    public class InstrumentSpeed  
    {
        public string InstrumentSpeedId { get; set; }

        public string InstrumentSpeedCode { get; set; }

        public string InstrumentSpeedName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
