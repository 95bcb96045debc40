/*
 * Satisfies the Illuminant data-layer interface without a store; no method changes its argument,
 * and Get finds nothing for any filter.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class IlluminantDummyDAL : IIlluminantDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<Illuminant> Get(Illuminant illuminant)
        {
            // A new list on each call, so callers may modify it freely.
            List<Illuminant> lstIlluminant = new List<Illuminant>();
            return lstIlluminant;
        }

        public Illuminant Update(Illuminant illuminant)
        {
            return illuminant;
        }

        public Illuminant Insert(Illuminant illuminant)
        {
            // No key is assigned on insert.
            return illuminant;
        }

        public Illuminant Delete(Illuminant illuminant)
        {
            return illuminant;
        }
    }
}
