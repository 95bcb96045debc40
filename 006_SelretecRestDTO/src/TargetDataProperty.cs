/*
 * Target detail record on /TargetDataProperty for GET, POST, PUT and DELETE; it holds a TargetId,
 * and its fields parallel SampleDataProperty's, renamed for targets, plus a Tolerance string.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/TargetDataProperty", "GET,POST,PUT,DELETE")]
    public class TargetDataProperty
    {
        #region Properties

        public string TargetDataPropertyId { get; set; }

        public string TargetId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string ConnectId { get; set; }

        public string WindowDocumentId { get; set; }

        public string TargetName { get; set; }

        /// <summary>
        /// TargetNumber and BankCount are ints and default to 0 when they are not supplied.
        /// </summary>
        public int TargetNumber { get; set; }

        public string TargetSource { get; set; }

        public int BankCount { get; set; }

        public string Comment { get; set; }

        public string VisualJudgement { get; set; }

        public string InstrumentStatus { get; set; }

        /// <summary>
        /// Object-valued status map kept beside the InstrumentStatus text; neither is derived from
        /// the other in this class.
        /// </summary>
        public Dictionary<string, object> InstrumentStatusDict { get; set; }

        public string CalculatedListItem { get; set; }

        public string Tolerance { get; set; }

        public string SupplementaryDataInfo { get; set; }

        /// <summary>
        /// Raw image bytes; their display settings live in the separate TargetDataImageSetting
        /// string.
        /// </summary>
        public byte[] TargetDataImage { get; set; }

        public string TargetDataImageSetting { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
