/*
 * Implements the window document data list access contract without any storage: Get returns a new
 * empty list, and Insert, Update and Delete return the same instance they were given, unchanged.
 */
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.DummyDAL
{
    public class WindowDocumentDataListDummyDAL : IWindowDocumentDataListDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// The filter argument is ignored, and a fresh list is built on each call, so earlier
        /// inserts never show up here.
        /// </summary>
        public List<WindowDocumentDataList> Get(WindowDocumentDataList windowDocumentDataList)
        {
            List<WindowDocumentDataList> windowDocumentDataLists = new List<WindowDocumentDataList>();

            return windowDocumentDataLists;
        }

        public WindowDocumentDataList Insert(WindowDocumentDataList windowDocumentDataList)
        {
            return windowDocumentDataList;
        }

        public WindowDocumentDataList Update(WindowDocumentDataList windowDocumentDataList)
        {
            return windowDocumentDataList;
        }

        public WindowDocumentDataList Delete(WindowDocumentDataList windowDocumentDataList)
        {
            return windowDocumentDataList;
        }
    }
}
