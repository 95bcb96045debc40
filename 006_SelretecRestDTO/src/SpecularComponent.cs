/*
 * CRUD lookup record for a specular component option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/SpecularComponent", "GET,POST,PUT,DELETE")]
    public class SpecularComponent  
    {
        public string SpecularComponentId { get; set; }

        public string SpecularComponentCode { get; set; }

        public string SpecularComponentName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
