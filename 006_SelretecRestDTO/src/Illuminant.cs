/*
 * CRUD lookup record for an illuminant, holding a code, a name, a display order and audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/Illuminant", "GET,POST,PUT,DELETE")]
    public class Illuminant  
    {
        public string IlluminantId { get; set; }

        public string IlluminantCode { get; set; }

        public string IlluminantName { get; set; }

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
