/*
 * Links a window document to a graph by WindowDocumentId and GraphCode over /WindowDocumentGraph
 * for GET, POST, PUT and DELETE, with tenant, user and audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/WindowDocumentGraph", "GET,POST,PUT,DELETE")]

    public class WindowDocumentGraph
    {
        public string WindowDocumentGraphId { get; set; }

        public string WindowDocumentId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string GraphCode { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
