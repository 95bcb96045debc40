/*
 * Records one calibration for an instrument connection, scoped by tenant and user. ServiceStack
 * routes it on /Calibration for GET, POST, PUT, DELETE and PATCH.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [Route("/Calibration", "GET,POST,PUT,DELETE, PATCH")]
    public class Calibration
    {
        public string CalibrationId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string InstrumentCode { get; set; }
        public string ConnectId { get; set; }
        public string CalibrationType { get; set; }
        /// <summary>
        /// This is a plain bool, so it is false unless set.
        /// </summary>
        public bool IsRequired { get; set; }
        public string CalibrationStatus { get; set; }
        /// <summary>
        /// Nullable, so a record can exist before any calibration date is known.
        /// </summary>
        public Nullable<System.DateTime> CalibrationDate { get; set; }
        public string FailMessage { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
