/*
 * One measured sample, linked to a target by TargetId. It holds raw SampleData text, spectral
 * values in an untyped map and colorimetric values in a two-level map, and is routed on /Sample
 * for four verbs.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/Sample", "GET,POST,PUT,DELETE")]
    public class Sample
    {

        public string SampleId { get; set; }
        public string TargetId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string InstrumentCode { get; set; }
        public string ConnectId { get; set; }
        public string WindowDocumentId { get; set; }
        public string SampleData { get; set; }
        /// <summary>
        /// Values in both maps are objects, so readers must cast them.
        /// </summary>
        public Dictionary<string, object> SpectralData { get; set; }
        public Dictionary<string, Dictionary<string, object>> ColorimetricData { get; set; }
        /// <summary>
        /// Nullable bool, so a sample can have no status at all.
        /// </summary>
        public System.Nullable<bool> Status { get; set; }
        public SampleDataProperty SampleProperty { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
    
}
