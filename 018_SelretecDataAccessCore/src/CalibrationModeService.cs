/*
 * Service for calibration mode records. On each call it fetches the calibration mode data-access
 * object from the service locator, configures its connection and provider, and delegates the
 * operation. Get returns a list, while Insert, Update and Delete return the single record the
 * data-access object hands back. The only values this code adds are the two dates, both in UTC:
 * CreatedDate on insert and UpdatedDate on update.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class CalibrationModeService : ICalibrationModeService
    {
		public UserIdentity User { get; set; }

        /// <summary>
        /// How the filter is applied belongs to the data-access object; this method only configures
        /// it.
        /// </summary>
        public List<CalibrationMode> Get(CalibrationMode calibrationMode)
        {
			ICalibrationModeDAL calibrationModeDAL = (ICalibrationModeDAL)ServiceLocator.GetInstance(typeof(ICalibrationModeDAL));
			// Reads go to the storage connection string while writes go to the Selretec one; the
			// two must point at the same data for a write to show up in a later read.
			calibrationModeDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			calibrationModeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<CalibrationMode> lstCalibrationMode = calibrationModeDAL.Get(calibrationMode);
			return lstCalibrationMode;
        }

        public CalibrationMode Insert(CalibrationMode calibrationMode)
        {
			ICalibrationModeDAL calibrationModeDAL = (ICalibrationModeDAL)ServiceLocator.GetInstance(typeof(ICalibrationModeDAL));
			calibrationModeDAL.ConnectionString = Helper.GetSelretecConnectionString();
			calibrationModeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Set on the passed object before the call, so the caller's instance already carries
			// the timestamp even if the insert then fails.
			calibrationMode.CreatedDate = DateTime.UtcNow;
			CalibrationMode returnCalibrationMode = calibrationModeDAL.Insert(calibrationMode);
			return returnCalibrationMode;
        }

        public CalibrationMode Update(CalibrationMode calibrationMode)
        {
			ICalibrationModeDAL calibrationModeDAL = (ICalibrationModeDAL)ServiceLocator.GetInstance(typeof(ICalibrationModeDAL));
			calibrationModeDAL.ConnectionString = Helper.GetSelretecConnectionString();
			calibrationModeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Uses UTC like Insert, so the two stamps can be compared.
			calibrationMode.UpdatedDate = DateTime.UtcNow;
			CalibrationMode returnCalibrationMode = calibrationModeDAL.Update(calibrationMode);
			return returnCalibrationMode;
        }

        /// <summary>
        /// No date is stamped on delete; the record goes to the data-access object unchanged.
        /// </summary>
        public CalibrationMode Delete(CalibrationMode calibrationMode)
        {
			ICalibrationModeDAL calibrationModeDAL = (ICalibrationModeDAL)ServiceLocator.GetInstance(typeof(ICalibrationModeDAL));
			calibrationModeDAL.ConnectionString = Helper.GetSelretecConnectionString();
			calibrationModeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			CalibrationMode returnCalibrationMode = calibrationModeDAL.Delete(calibrationMode);
			return returnCalibrationMode;
        }
    }
}
