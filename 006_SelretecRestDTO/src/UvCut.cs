/*
 * CRUD lookup record for a UV cut option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/UvCut", "GET,POST,PUT,DELETE")]
    public class UvCut  
    {
        public string UvCutId { get; set; }

        public string UvCutCode { get; set; }

        public string UvCutName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
