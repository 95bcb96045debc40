/*
 * Acts as the UvType data layer with no storage; since no state is kept, calls may come in any
 * order and no write shows up in a later Get.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class UvTypeDummyDAL : IUvTypeDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<UvType> Get(UvType uvType)
        {
            List<UvType> lstUvType = new List<UvType>();
            return lstUvType;
        }

        public UvType Update(UvType uvType)
        {
            return uvType;
        }

        public UvType Insert(UvType uvType)
        {
            // Insert assigns no key.
            return uvType;
        }

        public UvType Delete(UvType uvType)
        {
            return uvType;
        }
    }
}
