/*
 * Graph template text for one window document, scoped by tenant and user. It is routed for GET,
 * POST, PUT and PATCH; DELETE is not listed, so ServiceStack does not route it here.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/GraphTemplateData", "GET,POST,PUT,PATCH")]
    public class GraphTemplateData
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowDocumentId { get; set; }
        public string TemplateData { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
