/*
 * Passes baud rate records between callers and the baud rate data-access object found through the
 * service locator. Each method sets the connection and provider on that object before the call.
 * Writes stamp the record in UTC first: Insert sets CreatedDate, Update sets UpdatedDate, and
 * Delete sets nothing.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class BaudRateService : IBaudRateService
    {
		public UserIdentity User { get; set; }

        /// <summary>
        /// The argument is the filter for the lookup, and the list of matches comes back from the
        /// data-access object as is.
        /// </summary>
        public List<BaudRate> Get(BaudRate baudRate)
        {
			IBaudRateDAL baudRateDAL = (IBaudRateDAL)ServiceLocator.GetInstance(typeof(IBaudRateDAL));
			// Get reads through the configured storage connection; Insert, Update and Delete write
			// through the Selretec connection.
			baudRateDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			baudRateDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<BaudRate> lstBaudRate = baudRateDAL.Get(baudRate);
			return lstBaudRate;
        }

        public BaudRate Insert(BaudRate baudRate)
        {
			IBaudRateDAL baudRateDAL = (IBaudRateDAL)ServiceLocator.GetInstance(typeof(IBaudRateDAL));
			baudRateDAL.ConnectionString = Helper.GetSelretecConnectionString();
			baudRateDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Replaces any CreatedDate the caller supplied on the argument itself, so the caller
			// sees the new value too.
			baudRate.CreatedDate = DateTime.UtcNow;
			BaudRate returnBaudRate = baudRateDAL.Insert(baudRate);
			return returnBaudRate;
        }

        public BaudRate Update(BaudRate baudRate)
        {
			IBaudRateDAL baudRateDAL = (IBaudRateDAL)ServiceLocator.GetInstance(typeof(IBaudRateDAL));
			baudRateDAL.ConnectionString = Helper.GetSelretecConnectionString();
			baudRateDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// UpdatedDate is set just before the update; CreatedDate is left as the caller sent
			// it.
			baudRate.UpdatedDate = DateTime.UtcNow;
			BaudRate returnBaudRate = baudRateDAL.Update(baudRate);
			return returnBaudRate;
        }

        public BaudRate Delete(BaudRate baudRate)
        {
			IBaudRateDAL baudRateDAL = (IBaudRateDAL)ServiceLocator.GetInstance(typeof(IBaudRateDAL));
			baudRateDAL.ConnectionString = Helper.GetSelretecConnectionString();
			baudRateDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			BaudRate returnBaudRate = baudRateDAL.Delete(baudRate);
			return returnBaudRate;
        }
    }
}
