/*
 * CRUD lookup record for a UV type option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/UvType", "GET,POST,PUT,DELETE")]
    public class UvType  
    {
        public string UvTypeId { get; set; }

        public string UvTypeCode { get; set; }

        public string UvTypeName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
