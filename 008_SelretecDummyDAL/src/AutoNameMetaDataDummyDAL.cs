/*
 * Satisfies IAutoNameMetaDataDAL without holding any records: Get always hands back a fresh empty
 * list, and Insert, Update and Delete return the same object they received, with no field changed.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;

    public class AutoNameMetaDataDummyDAL : IAutoNameMetaDataDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// The argument's fields are not read; the result is empty but never null, so callers can
        /// iterate it directly.
        /// </summary>
        public List<AutoNameMetaData> Get(AutoNameMetaData autoNameMetaData)
        {
            List<AutoNameMetaData> autoNameMetaDatas = new List<AutoNameMetaData>();
            return autoNameMetaDatas;
        }
        public AutoNameMetaData Insert(AutoNameMetaData autoNameMetaData)
        {
            return autoNameMetaData;
        }
        public AutoNameMetaData Update(AutoNameMetaData autoNameMetaData)
        {
            return autoNameMetaData;
        }
        public AutoNameMetaData Delete(AutoNameMetaData autoNameMetaData)
        {
            return autoNameMetaData;
        }
    }
}
