/*
 * Acts as the DataListItem data layer without storing anything: Get always comes back empty, and
 * the write methods return the object they were given.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DataListItemDummyDAL : IDataListItemDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DataListItem> Get(DataListItem dataListItem) 
        {
            List<DataListItem> lstDataListItem = new List<DataListItem>();
            return lstDataListItem;
        }

        public DataListItem Update(DataListItem dataListItem) 
        {
            return dataListItem;
        }

        public DataListItem Insert(DataListItem dataListItem) 
        {
            // The one method that changes its argument; any previous DataListItemId is lost.
            dataListItem.DataListItemId = CommonHelper.GetRowKey();
            return dataListItem;
        }

        public DataListItem Delete(DataListItem dataListItem) 
        {
            // No record is removed.
            return dataListItem;
        }
    }
}
