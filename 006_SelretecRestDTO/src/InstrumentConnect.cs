/*
 * One instrument connection record with its serial number, status, COM settings, failure message
 * and audit fields, on /InstrumentConnect for four verbs.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/InstrumentConnect", "GET,POST,PUT,DELETE")]
    public class InstrumentConnect
    {
        public string InstrumentConnectId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string InstrumentCode { get; set; }
        public string SerialNumber { get; set; }
        public string ConnectStatus { get; set; }
        /// <summary>
        /// COM settings are held as a single string; any structure inside it is up to the code that
        /// writes and reads it.
        /// </summary>
        public string ComSetting { get; set; }
        public string FailMessage { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
