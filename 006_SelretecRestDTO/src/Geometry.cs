/*
 * Geometry lookup record on /Geometry for GET, POST, PUT and DELETE, with a string id, code and
 * name and nullable created and updated dates.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/Geometry", "GET,POST,PUT,DELETE")]

    public class Geometry
    {
        #region Properties

        public string GeometryId { get; set; }

        public string GeometryCode { get; set; }

        public string GeometryName { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedDate { get; set; }

        #endregion
    }
}
