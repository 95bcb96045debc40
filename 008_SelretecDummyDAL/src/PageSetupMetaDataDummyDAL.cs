/*
 * Implements IPageSetupMetaDataDAL with no storage: Get always gives a new empty list regardless
 * of the filter, and Insert, Update and Delete return their argument unchanged without recording
 * it anywhere.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;

    public class PageSetupMetaDataDummyDAL : IPageSetupMetaDataDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }


        public List<PageSetupMetaData> Get(PageSetupMetaData pageSetupMetaData)
        {
            List<PageSetupMetaData> pageSetupMetaDataList = new List<PageSetupMetaData>();
            return pageSetupMetaDataList;
        }
        /// <summary>
        /// Because nothing is saved, inserting and then calling Get still yields an empty list.
        /// </summary>
        public PageSetupMetaData Insert(PageSetupMetaData pageSetupMetaData)
        {
            return pageSetupMetaData;
        }
        public PageSetupMetaData Update(PageSetupMetaData pageSetupMetaData)
        {
            return pageSetupMetaData;
        }
        public PageSetupMetaData Delete(PageSetupMetaData pageSetupMetaData)
        {
            return pageSetupMetaData;
        }
    }
}
