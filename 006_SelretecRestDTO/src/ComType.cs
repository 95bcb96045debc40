/*
 * Shape of a ComType entry exchanged on /ComType for GET, POST, PUT and DELETE: string identifiers
 * plus audit fields whose dates are nullable and so may be absent.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/ComType", "GET,POST,PUT,DELETE")]

    public class ComType
    {
        #region Properties

        public string ComTypeId { get; set; }

        public string ComTypeCode { get; set; }

        public string ComTypeName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
        #endregion
    }
}
