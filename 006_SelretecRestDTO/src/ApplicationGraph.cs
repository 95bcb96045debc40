/*
 * Carries one application graph record across the /ApplicationGraph route, which ServiceStack
 * binds for GET, POST, PUT and DELETE; it holds an id, a code and a name plus audit fields.
 */
using System;
using ServiceStack.ServiceHost;
namespace Selretec.Rest.DTO
{
    [Route("/ApplicationGraph", "GET,POST,PUT,DELETE")]

    public class ApplicationGraph
    {
        #region Properties

        public string ApplicationGraphId { get; set; }

        public string ApplicationGraphCode { get; set; }

        public string ApplicationGraphName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
