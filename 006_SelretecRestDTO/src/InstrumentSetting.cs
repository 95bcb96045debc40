/*
 * Five per-user settings records, each scoped by tenant and user, each with created/updated audit
 * fields and its own ServiceStack route. Instrument and serial printer settings hold both a single
 * SettingValue string and a string-to-string map. Remote settings hold two flags per connection.
 * Periodic calibration settings hold a calibration date, a reminder start and a day count.
 * Application mode holds a demo flag and an optional status. RemoteSetting and
 * PeriodicCalibrationSetting also accept PATCH.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/InstrumentSetting", "GET,POST,PUT,DELETE")]
    public class InstrumentSetting
    {
        public string InstrumentSettingId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string ConnectId { get; set; }
        public string SettingValue { get; set; }
        /// <summary>
        /// This map sits alongside SettingValue, and nothing here keeps the two in step. A writer
        /// that changes one must update the other itself.
        /// </summary>
        public Dictionary<string, string> InstrumentSettings { get; set; }
        public string CreatedBy { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public System.Nullable<System.DateTime> UpdatedDate { get; set; }
    }

    [Route("/RemoteSetting", "GET,POST,PUT,DELETE,PATCH")]
    public class RemoteSetting
    {
        public string RemoteSettingId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string ConnectId { get; set; }
        /// <summary>
        /// Both flags are plain bools and default to false.
        /// </summary>
        public bool RemoteEnable { get; set; }
        public bool IsTarget { get; set; }
        public string CreatedBy { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public System.Nullable<System.DateTime> UpdatedDate { get; set; }
    }

    [Route("/PeriodicCalibrationSetting", "GET,POST,PUT,DELETE,PATCH")]
    public class PeriodicCalibrationSetting
    {
        public string PeriodicCalibrationSettingId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string InstrumentCode { get; set; }
        public System.Nullable<System.DateTime> CalibrationDate { get; set; }
        public System.Nullable<System.DateTime> ReminderStartDate { get; set; }
        /// <summary>
        /// This int defaults to 0. Both dates above are nullable, so a record may lack either one.
        /// </summary>
        public int ReminderDays { get; set; }
        public string CreatedBy { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public System.Nullable<System.DateTime> UpdatedDate { get; set; }
    }
    [Route("/SerialPrinterSetting", "GET,POST,PUT,DELETE")]
    public class SerialPrinterSetting
    {
        public string SerialPrinterSettingId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public string SettingValue { get; set; }
        /// <summary>
        /// As with InstrumentSettings, this map is held alongside SettingValue with no link between
        /// them here.
        /// </summary>
        public Dictionary<string, string> PrinterSettings { get; set; }
        public string CreatedBy { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public System.Nullable<System.DateTime> UpdatedDate { get; set; }
    }

    [Route("/ApplicationMode", "GET,POST,PUT,DELETE")]
    public class ApplicationMode
    {
        public string ApplicationModeId { get; set; }
        public string CreatedBy { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public bool IsDemoMode { get; set; }
        /// <summary>
        /// Nullable, so unlike IsDemoMode it can be left unknown.
        /// </summary>
        public System.Nullable<bool> Status { get; set; }
        public string TenantId { get; set; }
        public string UpdatedBy { get; set; }
        public System.Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UserId { get; set; }
    }
}
