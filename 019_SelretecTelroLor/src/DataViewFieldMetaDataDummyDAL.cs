/*
 * Replaces the DataViewFieldMetaData data layer with methods that keep nothing: Get returns no
 * rows, and Update and Delete return their argument as is.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DataViewFieldMetaDataDummyDAL : IDataViewFieldMetaDataDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DataViewFieldMetaData> Get(DataViewFieldMetaData dataViewFieldMetaData) 
        {
            // The argument's fields are not consulted.
            List<DataViewFieldMetaData> lstDataViewFieldMetaData = new List<DataViewFieldMetaData>();
            return lstDataViewFieldMetaData;
        }

        public DataViewFieldMetaData Update(DataViewFieldMetaData dataViewFieldMetaData) 
        {
            return dataViewFieldMetaData;
        }

        public DataViewFieldMetaData Insert(DataViewFieldMetaData dataViewFieldMetaData) 
        {
            // Here the key goes into Id rather than a type-named property; any existing Id is
            // replaced with the value from CommonHelper.GetRowKey.
            dataViewFieldMetaData.Id = CommonHelper.GetRowKey();
            return dataViewFieldMetaData;
        }

        public DataViewFieldMetaData Delete(DataViewFieldMetaData dataViewFieldMetaData) 
        {
            return dataViewFieldMetaData;
        }
    }
}
