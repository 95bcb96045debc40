/*
 * Links a window document to a data list item by WindowDocumentId and DataListItemCode, exchanged
 * on /WindowDocumentDataList for GET, POST, PUT and DELETE along with tenant, user and audit
 * fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/WindowDocumentDataList", "GET,POST,PUT,DELETE")]

   public class WindowDocumentDataList
    {
        public string WindowDocumentDataListId { get; set; }

        public string WindowDocumentId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string DataListItemCode { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }   
}
