/*
 * Supplies a DataListCategory data layer with no backing store, so lookups find nothing and
 * changes are not kept; only Insert alters its argument, by giving it a new key.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DataListCategoryDummyDAL : IDataListCategoryDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DataListCategory> Get(DataListCategory dataListCategory) 
        {
            // Returns an empty list on every call, whatever criteria are set in the argument.
            List<DataListCategory> lstDataListCategory = new List<DataListCategory>();
            return lstDataListCategory;
        }

        public DataListCategory Update(DataListCategory dataListCategory) 
        {
            // Returned unchanged; nothing is persisted.
            return dataListCategory;
        }

        public DataListCategory Insert(DataListCategory dataListCategory) 
        {
            dataListCategory.DataListCategoryId = CommonHelper.GetRowKey();
            return dataListCategory;
        }

        public DataListCategory Delete(DataListCategory dataListCategory) 
        {
            return dataListCategory;
        }
    }
}
