using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class MeasurementConditionDummyDAL : IMeasurementConditionDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<MeasurementCondition> Get(MeasurementCondition measurementCondition) 
        {
            List<MeasurementCondition> lstMeasurementCondition = new List<MeasurementCondition>();
            // Returns an empty list regardless of the criteria in measurementCondition.
            return lstMeasurementCondition;
        }

        public MeasurementCondition Update(MeasurementCondition measurementCondition)
        {
            return measurementCondition;
        }

        public MeasurementCondition Insert(MeasurementCondition measurementCondition)
        {
            // No key is assigned; the object returns as passed.
            return measurementCondition;
        }
        
        public MeasurementCondition Delete(MeasurementCondition measurementCondition)
        {
            return measurementCondition;
        }
    }
}
