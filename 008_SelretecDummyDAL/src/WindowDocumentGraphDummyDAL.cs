/*
 * Implements the window document graph access contract with no backing store: Get returns a new
 * empty list whatever the filter, and Insert, Update and Delete return the graph object they
 * received without changing it.
 */
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.DummyDAL
{
    public class WindowDocumentGraphDummyDAL : IWindowDocumentGraphDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// A new list is allocated on each call, so the result never reflects earlier inserts.
        /// </summary>
        public List<WindowDocumentGraph> Get(WindowDocumentGraph windowDocumentGraph)
        {
            List<WindowDocumentGraph> windowDocumentGraphs = new List<WindowDocumentGraph>();

            return windowDocumentGraphs;
        }

        public WindowDocumentGraph Insert(WindowDocumentGraph windowDocumentGraph)
        {
            return windowDocumentGraph;
        }

        public WindowDocumentGraph Update(WindowDocumentGraph windowDocumentGraph)
        {
            return windowDocumentGraph;
        }

        public WindowDocumentGraph Delete(WindowDocumentGraph windowDocumentGraph)
        {
            return windowDocumentGraph;
        }
    }
}
