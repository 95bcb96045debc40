/*
 * CRUD lookup record for a parity option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/Parity", "GET,POST,PUT,DELETE")]
    public class Parity  
    {
        public string ParityId { get; set; }

        public string ParityCode { get; set; }

        public string ParityName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
