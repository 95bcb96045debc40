/*
 * CRUD lookup record for an opacity option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/Opacity", "GET,POST,PUT,DELETE")]
    public class Opacity  
    {
        public string OpacityId { get; set; }

        public string OpacityCode { get; set; }

        public string OpacityName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
