/*
 * Forwards data list item records to the item data-access object that the service locator returns.
 * Every method first sets that object's connection string and provider. Get returns the list it
 * yields, and Insert, Update and Delete return the single record it yields. Before writing, Insert
 * puts the current UTC time in CreatedDate and Update puts it in UpdatedDate, which changes the
 * caller's object.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class DataListItemService : IDataListItemService
    {
		public UserIdentity User { get; set; }

        /// <summary>
        /// The argument is a filter record handed to the data-access object without any checks, so
        /// a null argument reaches it as null.
        /// </summary>
        public List<DataListItem> Get(DataListItem dataListItem)
        {
			IDataListItemDAL dataListItemDAL = (IDataListItemDAL)ServiceLocator.GetInstance(typeof(IDataListItemDAL));
			// Get reads through the storage connection string, while inserts, updates and deletes
			// go through the Selretec connection string.
			dataListItemDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			dataListItemDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<DataListItem> lstDataListItem = dataListItemDAL.Get(dataListItem);
			return lstDataListItem;
        }

        public DataListItem Insert(DataListItem dataListItem)
        {
			IDataListItemDAL dataListItemDAL = (IDataListItemDAL)ServiceLocator.GetInstance(typeof(IDataListItemDAL));
			dataListItemDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListItemDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			dataListItem.CreatedDate = DateTime.UtcNow;
			DataListItem returnDataListItem = dataListItemDAL.Insert(dataListItem);
			return returnDataListItem;
        }

        public DataListItem Update(DataListItem dataListItem)
        {
			IDataListItemDAL dataListItemDAL = (IDataListItemDAL)ServiceLocator.GetInstance(typeof(IDataListItemDAL));
			dataListItemDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListItemDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			dataListItem.UpdatedDate = DateTime.UtcNow;
			DataListItem returnDataListItem = dataListItemDAL.Update(dataListItem);
			return returnDataListItem;
        }

        /// <summary>
        /// Delete touches no date field and returns what the data-access object returns for the
        /// record.
        /// </summary>
        public DataListItem Delete(DataListItem dataListItem)
        {
			IDataListItemDAL dataListItemDAL = (IDataListItemDAL)ServiceLocator.GetInstance(typeof(IDataListItemDAL));
			dataListItemDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListItemDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			DataListItem returnDataListItem = dataListItemDAL.Delete(dataListItem);
			return returnDataListItem;
        }
    }
}
