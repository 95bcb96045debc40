/*
 * Stands in for the DataLength data layer without keeping records; results depend only on the
 * argument, plus CommonHelper.GetRowKey in Insert.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DataLengthDummyDAL : IDataLengthDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DataLength> Get(DataLength dataLength) 
        {
            // The filter in dataLength plays no part, and the result is always empty.
            List<DataLength> lstDataLength = new List<DataLength>();
            return lstDataLength;
        }

        public DataLength Update(DataLength dataLength) 
        {
            return dataLength;
        }

        public DataLength Insert(DataLength dataLength) 
        {
            dataLength.DataLengthId = CommonHelper.GetRowKey();
            return dataLength;
        }

        public DataLength Delete(DataLength dataLength) 
        {
            // Delete removes nothing; it returns the argument as given.
            return dataLength;
        }
    }
}
