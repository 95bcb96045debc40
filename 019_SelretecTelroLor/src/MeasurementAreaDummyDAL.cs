/*
 * Answers MeasurementArea data-layer calls without a store: Get returns zero rows for any filter,
 * and Update, Insert and Delete each return their argument as received.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class MeasurementAreaDummyDAL : IMeasurementAreaDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<MeasurementArea> Get(MeasurementArea measurementArea) 
        {
            List<MeasurementArea> lstMeasurementArea = new List<MeasurementArea>();
            return lstMeasurementArea;
        }

        public MeasurementArea Update(MeasurementArea measurementArea)
        {
            // No change is recorded.
            return measurementArea;
        }

        public MeasurementArea Insert(MeasurementArea measurementArea)
        {
            // No key is produced on insert; the argument passes through unchanged.
            return measurementArea;
        }
        
        public MeasurementArea Delete(MeasurementArea measurementArea)
        {
            return measurementArea;
        }
    }
}
