/*
 * Service for data list tabs, built the same way as the other list services. It resolves the tab
 * data-access object through the service locator, configures it on each call, then delegates. Get
 * returns the matching tabs. Insert and Update first write the current UTC time into CreatedDate
 * or UpdatedDate on the passed tab, and Delete forwards it untouched.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class DataListTabService : IDataListTabService
    {
		public UserIdentity User { get; set; }

        /// <summary>
        /// The tab passed in is the filter for the lookup.
        /// </summary>
        public List<DataListTab> Get(DataListTab dataListTab)
        {
			IDataListTabDAL dataListTabDAL = (IDataListTabDAL)ServiceLocator.GetInstance(typeof(IDataListTabDAL));
			// Reads use the configured storage connection; writes use the Selretec connection,
			// with the Selretec provider in both cases.
			dataListTabDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			dataListTabDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<DataListTab> lstDataListTab = dataListTabDAL.Get(dataListTab);
			return lstDataListTab;
        }

        public DataListTab Insert(DataListTab dataListTab)
        {
			IDataListTabDAL dataListTabDAL = (IDataListTabDAL)ServiceLocator.GetInstance(typeof(IDataListTabDAL));
			dataListTabDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListTabDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Overwrites the caller's CreatedDate, so clients cannot choose it.
			dataListTab.CreatedDate = DateTime.UtcNow;
			DataListTab returnDataListTab = dataListTabDAL.Insert(dataListTab);
			return returnDataListTab;
        }

        public DataListTab Update(DataListTab dataListTab)
        {
			IDataListTabDAL dataListTabDAL = (IDataListTabDAL)ServiceLocator.GetInstance(typeof(IDataListTabDAL));
			dataListTabDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListTabDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Overwrites UpdatedDate in the same way; all other fields pass through as sent.
			dataListTab.UpdatedDate = DateTime.UtcNow;
			DataListTab returnDataListTab = dataListTabDAL.Update(dataListTab);
			return returnDataListTab;
        }

        /// <summary>
        /// No timestamp is written, and it uses the same Selretec connection as the other writes.
        /// </summary>
        public DataListTab Delete(DataListTab dataListTab)
        {
			IDataListTabDAL dataListTabDAL = (IDataListTabDAL)ServiceLocator.GetInstance(typeof(IDataListTabDAL));
			dataListTabDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListTabDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			DataListTab returnDataListTab = dataListTabDAL.Delete(dataListTab);
			return returnDataListTab;
        }
    }
}
