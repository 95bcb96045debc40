/*
 * Window document record on /WindowDocument for GET, POST, PUT and DELETE, naming its type and
 * owner; WindowDocumentDataList and WindowDocumentGraph refer to it by WindowDocumentId.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/WindowDocument", "GET,POST,PUT,DELETE")]
    public class WindowDocument
    {
        public string WindowDocumentId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string WindowDocumentType { get; set; }

        public string WindowDocumentName { get; set; }

        /// <summary>
        /// Nullable, so the status may be unset rather than false.
        /// </summary>
        public bool? Status { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
    }
}
