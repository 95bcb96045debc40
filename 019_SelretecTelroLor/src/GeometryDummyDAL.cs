/*
 * Stands in for the Geometry data layer with four methods that persist nothing: Get returns an
 * empty list and the others return their argument untouched.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class GeometryDummyDAL : IGeometryDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<Geometry> Get(Geometry geometry) 
        {
            List<Geometry> lstGeometry = new List<Geometry>();
            return lstGeometry;
        }

        public Geometry Update(Geometry geometry) 
        {
            return geometry;
        }

        public Geometry Insert(Geometry geometry) 
        {
            // Insert assigns no key; the caller's object is returned as given.
            return geometry;
        }

        public Geometry Delete(Geometry geometry) 
        {
            return geometry;
        }
    }
}
