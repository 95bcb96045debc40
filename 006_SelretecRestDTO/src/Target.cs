/*
 * Target record on /Target for GET, POST, PUT and DELETE, carrying spectral and colorimetric data
 * as nested maps and embedding its TargetDataProperty details.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/Target", "GET,POST,PUT,DELETE")]
    public class Target
    {
        #region Properties

        public string TargetId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string InstrumentCode { get; set; }

        public string ConnectId { get; set; }

        public string WindowDocumentId { get; set; }

        public string MasterTargetId { get; set; }

        public string TargetData { get; set; }

        public Dictionary<string, object> SpectralData { get; set; }

        /// <summary>
        /// Two levels of string keys ending in object values, so a lookup must check both levels
        /// for missing keys.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> ColorimetricData { get; set; }

        /// <summary>
        /// Nullable bool, so status has three states: true, false or not set.
        /// </summary>
        public bool? Status { get; set; }

        public TargetDataProperty TargetProperty { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }
        #endregion
    }
}
