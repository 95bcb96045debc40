/*
 * Measurement condition records are read, inserted, updated and deleted through an
 * IMeasurementConditionDAL resolved from ServiceLocator. Every method resolves the DAL, sets its
 * ConnectionString and Provider, and returns whatever the matching DAL call returns. Insert and
 * Update stamp CreatedDate and UpdatedDate with DateTime.UtcNow before calling the DAL, and Get
 * and Delete pass the argument through untouched.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class MeasurementConditionService:IDataAccessServiceContract.IMeasurementConditionService
    {
        #region IMeasurementConditionService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads go through the storage connection string, but insert, update and delete go through
        /// the Selretec connection string.
        /// </summary>
        public List<MeasurementCondition> Get(MeasurementCondition measurementCondition)
        {
            // The explicit cast throws InvalidCastException if the located object does not
            // implement IMeasurementConditionDAL.
            var iMeasurementConditionDAL = (IMeasurementConditionDAL)ServiceLocator.GetInstance(typeof(IMeasurementConditionDAL));
            iMeasurementConditionDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The dialect still comes from the Selretec provider setting, not from the storage
            // configuration used for the connection string.
            iMeasurementConditionDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iMeasurementConditionDAL.Get(measurementCondition);
            return results;
        }

        public MeasurementCondition Insert(MeasurementCondition measurementCondition)
        {
            var iMeasurementConditionDAL = (IMeasurementConditionDAL)ServiceLocator.GetInstance(typeof(IMeasurementConditionDAL));
            iMeasurementConditionDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iMeasurementConditionDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any CreatedDate sent by the caller is replaced, so the DAL receives the UTC time of
            // this insert.
            measurementCondition.CreatedDate = DateTime.UtcNow;
            var result = iMeasurementConditionDAL.Insert(measurementCondition);
            return result;
        }

        public MeasurementCondition Update(MeasurementCondition measurementCondition)
        {
            var iMeasurementConditionDAL = (IMeasurementConditionDAL)ServiceLocator.GetInstance(typeof(IMeasurementConditionDAL));
            iMeasurementConditionDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iMeasurementConditionDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Only UpdatedDate is refreshed, and the existing CreatedDate goes to the DAL as
            // received.
            measurementCondition.UpdatedDate = DateTime.UtcNow;
            var result = iMeasurementConditionDAL.Update(measurementCondition);
            return result;
        }

        public MeasurementCondition Delete(MeasurementCondition measurementCondition)
        {
            var iMeasurementConditionDAL = (IMeasurementConditionDAL)ServiceLocator.GetInstance(typeof(IMeasurementConditionDAL));
            iMeasurementConditionDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iMeasurementConditionDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // No timestamp is set for a delete, and the object returned is whatever the DAL gives
            // back.
            var result = iMeasurementConditionDAL.Delete(measurementCondition);
            return result;
        }

        #endregion
    }
}
