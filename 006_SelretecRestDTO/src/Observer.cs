/*
 * CRUD lookup record for an observer option, holding an id, a code, a display name and
 * created/updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/Observer", "GET,POST,PUT,DELETE")]
    public class Observer  
    {
        public string ObserverId { get; set; }

        public string ObserverCode { get; set; }

        public string ObserverName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
