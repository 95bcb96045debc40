/*
 * Current instrument status for a user on /UserInstrumentStatus under GET, POST, PUT and DELETE,
 * identified by tenant, user, instrument code and connection id. Status is stored both as
 * StatusValue text and as an InstrumentStatus object map, alongside the usual audit fields.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    [Route("/UserInstrumentStatus", "GET,POST,PUT,DELETE")]

    public class UserInstrumentStatus
    {
        #region Properties

        public string UserInstrumentStatusId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string InstrumentCode { get; set; }

        public string ConnectId { get; set; }

        public string StatusValue { get; set; }

        public Dictionary<string, object> InstrumentStatus { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    } 
}
