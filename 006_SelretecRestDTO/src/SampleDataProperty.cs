/*
 * Sample record on /SampleDataProperty for GET, POST, PUT and DELETE, linking a sample to its
 * target, tenant, user, connection and window document by string id, and carrying descriptive
 * text, instrument status, calculated items and an image.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/SampleDataProperty", "GET,POST,PUT,DELETE")]
    public class SampleDataProperty
    {
        #region Properties

        public string SampleDataPropertyId { get; set; }

        public string SampleId { get; set; }

        public string TargetId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string ConnectId { get; set; }

        public string WindowDocumentId { get; set; }

        public string SampleName { get; set; }

        /// <summary>
        /// Value types such as SampleNumber and BankCount default to 0 when they are not supplied.
        /// </summary>
        public int SampleNumber { get; set; }

        public string SampleSource { get; set; }

        public int BankCount { get; set; }

        public string Comment { get; set; }

        public string VisualJudgement { get; set; }

        public string InstrumentStatus { get; set; }

        /// <summary>
        /// Status appears twice: as raw text in InstrumentStatus and as this object-valued map;
        /// neither is derived from the other here.
        /// </summary>
        public Dictionary<string, object> InstrumentStatusDict { get; set; }

        public string CalculatedListItem { get; set; }

        public string SupplementaryDataInfo { get; set; }

        /// <summary>
        /// Image bytes travel inline, while their display settings are kept in a separate string.
        /// </summary>
        public byte[] SampleDataImage { get; set; }

        public string SampleDataImageSetting { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
