/*
 * Holds custom page fields for a tenant. DataViewFieldMetaData is one stored key/value row for a
 * tenant, page and version. DataViewField carries a set of these as a single name/value map.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// In the first route, TenantId is bound from the URL path. The second route reads all fields
    /// from the query or body.
    /// </summary>
    [Route("/dataViewFieldMetaData/{TenantId}", "GET")]
    [Route("/dataViewFieldMetaData", "GET,POST,PUT,DELETE")]    
    [Api("GET or DELETE a single dataViewFieldMetaData by Id. Use POST to create a new dataViewFieldMetaData and PUT to update it")]
    public class DataViewFieldMetaData
    {
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string PageId { get; set; }

        public string VersionId { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public bool? Status { get; set; }


    }
    public class DataViewField : IReturn<DataViewField>
    {
        public string TenantId { get; set; }

        public string PageId { get; set; }

        public string VersionId { get; set; }

        /// <summary>
        /// Each Key/Value row appears as one entry here, so a duplicate key can hold only one
        /// value.
        /// </summary>
        public Dictionary<string, string> NameValueCollection { get; set; }

        public bool? Status { get; set; }
    }
}
