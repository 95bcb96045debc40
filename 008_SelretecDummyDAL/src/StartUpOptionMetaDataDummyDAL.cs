/*
 * Stands in for IStartUpOptionMetaDataDAL without any store: Get returns a new empty list for any
 * input, and Insert, Update and Delete return the argument as passed, with no id or date filled
 * in.
 */
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class StartUpOptionMetaDataDummyDAL : IStartUpOptionMetaDataDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// Returns an empty list rather than null, so callers never get a null from here.
        /// </summary>
        public List<StartUpOptionMetaData> Get(StartUpOptionMetaData startUpOptionMetaData)
        {
            List<StartUpOptionMetaData> lstStartUpOptionProperty = new List<StartUpOptionMetaData>();

            return lstStartUpOptionProperty;
        }

        public StartUpOptionMetaData Insert(StartUpOptionMetaData startUpOptionMetaData)
        {
            return startUpOptionMetaData;
        }

        public StartUpOptionMetaData Update(StartUpOptionMetaData startUpOptionMetaData)
        {
            return startUpOptionMetaData;
        }

        public StartUpOptionMetaData Delete(StartUpOptionMetaData startUpOptionMetaData)
        {
            return startUpOptionMetaData;
        }
    }
}
