/*
 * Data list tab record routed at /DataListTab for GET, POST, PUT and DELETE, holding string
 * identifiers and nullable created and updated timestamps.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DataListTab", "GET,POST,PUT,DELETE")]

    public class DataListTab
    {
        #region Properties

        public string DataListTabId { get; set; }

        public string DataListTabCode { get; set; }

        public string DataListTabName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
