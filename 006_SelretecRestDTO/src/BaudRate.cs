/*
 * Request and record type for /BaudRate, bound by ServiceStack to GET, POST, PUT and DELETE,
 * holding an id, a code, a name and who-and-when audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/BaudRate", "GET,POST,PUT,DELETE")]
    
    public class BaudRate
    {
        #region Properties

        public string BaudRateId { get; set; }

        public string BaudRateCode { get; set; }

        public string BaudRateName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }   
}
