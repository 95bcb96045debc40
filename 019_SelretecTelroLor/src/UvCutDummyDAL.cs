/*
 * Serves UvCut data-layer calls without a store: Get returns an empty list for any filter, and
 * Update, Insert and Delete return their argument unchanged.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class UvCutDummyDAL : IUvCutDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<UvCut> Get(UvCut uvCut)
        {
            List<UvCut> lstUvCut = new List<UvCut>();
            return lstUvCut;
        }

        public UvCut Update(UvCut uvCut)
        {
            return uvCut;
        }

        public UvCut Insert(UvCut uvCut)
        {
            // No key is generated on insert.
            return uvCut;
        }

        public UvCut Delete(UvCut uvCut)
        {
            return uvCut;
        }
    }
}
