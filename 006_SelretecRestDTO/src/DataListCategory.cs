/*
 * Carries a data list category over /DataListCategory for GET, POST, PUT and DELETE; the id, code
 * and name are strings, and the audit dates are nullable so unset values stay null.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DataListCategory", "GET,POST,PUT,DELETE")]

    public class DataListCategory
    {
        #region Properties
        public string DataListCategoryId { get; set; }

        public string DataListCategoryCode { get; set; }

        public string DataListCategoryName { get; set; }

        public string CreatedBy { get; set; }
        
        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
