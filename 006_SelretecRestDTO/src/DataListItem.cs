/*
 * One data list item as exchanged on /DataListItem under GET, POST, PUT and DELETE: a string id,
 * code and name followed by created and updated audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DataListItem", "GET,POST,PUT,DELETE")]

    public class DataListItem
    {
        #region Properties

        public string DataListItemId { get; set; }

        public string DataListItemCode { get; set; }

        public string DataListItemName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
