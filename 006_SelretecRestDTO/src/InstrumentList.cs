/*
 * CRUD lookup record for an instrument entry, holding a code, a name, a display order and audit
 * fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/InstrumentList", "GET,POST,PUT,DELETE")]
    public class InstrumentList  
    {
        public string InstrumentListId { get; set; }

        public string InstrumentCode { get; set; }

        public string InstrumentName { get; set; }

        /// <summary>
        /// A non-nullable int, so it reads 0 when a request omits it.
        /// </summary>
        public int DisplayOrder { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
