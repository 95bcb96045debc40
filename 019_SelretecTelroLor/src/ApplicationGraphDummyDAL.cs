/*
 * Stands in for the ApplicationGraph data layer with no storage behind it: nothing is kept between
 * calls, so calls may come in any order and no write ever shows up in a later Get.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class ApplicationGraphDummyDAL : IApplicationGraphDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<ApplicationGraph> Get(ApplicationGraph applicationGraph) 
        {
            // The filter argument is ignored, and a new empty list is built on each call.
            List<ApplicationGraph> lstApplicationGraph = new List<ApplicationGraph>();
            return lstApplicationGraph;
        }

        public ApplicationGraph Update(ApplicationGraph applicationGraph) 
        {
            return applicationGraph;
        }

        public ApplicationGraph Insert(ApplicationGraph applicationGraph) 
        {
            // Replaces any key the caller set with one from CommonHelper.GetRowKey, then returns
            // the argument itself.
            applicationGraph.ApplicationGraphId = CommonHelper.GetRowKey();
            return applicationGraph;
        }

        public ApplicationGraph Delete(ApplicationGraph applicationGraph) 
        {
            return applicationGraph;
        }
    }
}
