/*
 * Service for measurement areas. In each method it gets the area data-access object from the
 * service locator, gives it a connection string and provider, and delegates. Get returns the list
 * of matches, and each write returns the record the data-access object returns. Insert and Update
 * first set CreatedDate or UpdatedDate to the current UTC time on the passed object; Delete sets
 * no date.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class MeasurementAreaService : IMeasurementAreaService
    {
		public UserIdentity User { get; set; }

        /// <summary>
        /// No validation happens here; the argument goes to the data-access object as the filter.
        /// </summary>
        public List<MeasurementArea> Get(MeasurementArea measurementArea)
        {
			IMeasurementAreaDAL measurementAreaDAL = (IMeasurementAreaDAL)ServiceLocator.GetInstance(typeof(IMeasurementAreaDAL));
			// Get uses the storage connection from configuration; all write methods use the
			// Selretec connection string instead.
			measurementAreaDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			measurementAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<MeasurementArea> lstMeasurementArea = measurementAreaDAL.Get(measurementArea);
			return lstMeasurementArea;
        }

        public MeasurementArea Insert(MeasurementArea measurementArea)
        {
			IMeasurementAreaDAL measurementAreaDAL = (IMeasurementAreaDAL)ServiceLocator.GetInstance(typeof(IMeasurementAreaDAL));
			measurementAreaDAL.ConnectionString = Helper.GetSelretecConnectionString();
			measurementAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Written on the argument before the call, so the caller's instance keeps the new
			// CreatedDate after the method returns.
			measurementArea.CreatedDate = DateTime.UtcNow;
			MeasurementArea returnMeasurementArea = measurementAreaDAL.Insert(measurementArea);
			return returnMeasurementArea;
        }

        public MeasurementArea Update(MeasurementArea measurementArea)
        {
			IMeasurementAreaDAL measurementAreaDAL = (IMeasurementAreaDAL)ServiceLocator.GetInstance(typeof(IMeasurementAreaDAL));
			measurementAreaDAL.ConnectionString = Helper.GetSelretecConnectionString();
			measurementAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// CreatedDate is not touched on update; only UpdatedDate moves to the current UTC
			// time.
			measurementArea.UpdatedDate = DateTime.UtcNow;
			MeasurementArea returnMeasurementArea = measurementAreaDAL.Update(measurementArea);
			return returnMeasurementArea;
        }

        /// <summary>
        /// Delete is a plain pass-through over the write connection.
        /// </summary>
        public MeasurementArea Delete(MeasurementArea measurementArea)
        {
			IMeasurementAreaDAL measurementAreaDAL = (IMeasurementAreaDAL)ServiceLocator.GetInstance(typeof(IMeasurementAreaDAL));
			measurementAreaDAL.ConnectionString = Helper.GetSelretecConnectionString();
			measurementAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			MeasurementArea returnMeasurementArea = measurementAreaDAL.Delete(measurementArea);
			return returnMeasurementArea;
        }
    }
}
