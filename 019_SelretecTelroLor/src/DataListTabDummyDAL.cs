/*
 * Mimics the DataListTab data layer with no persistence; a tab inserted here is never found by
 * Get, since Get builds a new empty list each time.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DataListTabDummyDAL : IDataListTabDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DataListTab> Get(DataListTab dataListTab) 
        {
            List<DataListTab> lstDataListTab = new List<DataListTab>();
            return lstDataListTab;
        }

        public DataListTab Update(DataListTab dataListTab) 
        {
            // No change is saved or made.
            return dataListTab;
        }

        public DataListTab Insert(DataListTab dataListTab) 
        {
            // Overwrites DataListTabId unconditionally, then hands the same argument back.
            dataListTab.DataListTabId = CommonHelper.GetRowKey();
            return dataListTab;
        }

        public DataListTab Delete(DataListTab dataListTab) 
        {
            return dataListTab;
        }
    }
}
