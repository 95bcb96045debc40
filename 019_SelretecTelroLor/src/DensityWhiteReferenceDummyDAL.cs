/*
 * Provides a DensityWhiteReference data layer that stores nothing; every method but Get simply
 * returns its argument, and Get returns a fresh empty list.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DensityWhiteReferenceDummyDAL : IDensityWhiteReferenceDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DensityWhiteReference> Get(DensityWhiteReference densityWhiteReference) 
        {
            List<DensityWhiteReference> lstDensityWhiteReference = new List<DensityWhiteReference>();
            return lstDensityWhiteReference;
        }

        public DensityWhiteReference Update(DensityWhiteReference densityWhiteReference) 
        {
            return densityWhiteReference;
        }

        public DensityWhiteReference Insert(DensityWhiteReference densityWhiteReference) 
        {
            // No key is generated here, unlike the Insert methods elsewhere in this namespace that
            // call CommonHelper.GetRowKey; the object comes back exactly as passed, carrying only
            // whatever key the caller gave it.
            return densityWhiteReference;
        }

        public DensityWhiteReference Delete(DensityWhiteReference densityWhiteReference) 
        {
            return densityWhiteReference;
        }
    }
}
