/*
 * Provides a ComType data layer that touches no store: Get returns no rows, Insert sets a key, and
 * Update and Delete return their input unchanged.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class ComTypeDummyDAL : IComTypeDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<ComType> Get(ComType comType) 
        {
            List<ComType> lstComType = new List<ComType>();
            return lstComType;
        }

        public ComType Update(ComType comType) 
        {
            return comType;
        }

        public ComType Insert(ComType comType) 
        {
            // Replaces whatever ComTypeId the caller supplied, even one that is already set.
            comType.ComTypeId = CommonHelper.GetRowKey();
            return comType;
        }

        public ComType Delete(ComType comType) 
        {
            return comType;
        }
    }
}
