/*
 * A decimal-place setting for one data list item, scoped by tenant, user and window, on
 * /DecimalPlaceMetaData. Besides the single value string, it can carry a string-to-string
 * Collections map.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/DecimalPlaceMetaData", "GET,POST,PUT,DELETE")]
    public class DecimalPlaceSetting
    {

        public string DecimalPlaceMetaDataId { get; set; }
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public string DataListItemCode { get; set; }
        public string DecimalPlaceMetaDataValue { get; set; }
        /// <summary>
        /// Nothing here initializes this map, so it is null unless the sender fills it.
        /// </summary>
        public Dictionary<string, string> Collections { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
