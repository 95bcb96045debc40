/*
 * Service for data list categories. Each method gets the category data-access object from the
 * service locator, configures it, and forwards the call, returning its result unchanged. Get
 * returns the matches for the filter record. Insert stamps CreatedDate and Update stamps
 * UpdatedDate with the current UTC time on the caller's object before writing. Delete forwards the
 * record as is. The data-access object is local to each call, so nothing is carried from one call
 * to the next.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class DataListCategoryService : IDataListCategoryService
    {
		public UserIdentity User { get; set; }

        public List<DataListCategory> Get(DataListCategory dataListCategory)
        {
			IDataListCategoryDAL dataListCategoryDAL = (IDataListCategoryDAL)ServiceLocator.GetInstance(typeof(IDataListCategoryDAL));
			// Reads use the storage connection from configuration; every write method uses the
			// Selretec connection string instead.
			dataListCategoryDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			dataListCategoryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<DataListCategory> lstDataListCategory = dataListCategoryDAL.Get(dataListCategory);
			return lstDataListCategory;
        }

        /// <summary>
        /// The write setup is the same in Insert, Update and Delete: connection string first, then
        /// provider, then the timestamp.
        /// </summary>
        public DataListCategory Insert(DataListCategory dataListCategory)
        {
			IDataListCategoryDAL dataListCategoryDAL = (IDataListCategoryDAL)ServiceLocator.GetInstance(typeof(IDataListCategoryDAL));
			dataListCategoryDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListCategoryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Any CreatedDate the caller sent is replaced, so the value passed to the insert is
			// the server's UTC time.
			dataListCategory.CreatedDate = DateTime.UtcNow;
			DataListCategory returnDataListCategory = dataListCategoryDAL.Insert(dataListCategory);
			return returnDataListCategory;
        }

        public DataListCategory Update(DataListCategory dataListCategory)
        {
			IDataListCategoryDAL dataListCategoryDAL = (IDataListCategoryDAL)ServiceLocator.GetInstance(typeof(IDataListCategoryDAL));
			dataListCategoryDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListCategoryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			// Only UpdatedDate changes here; CreatedDate passes through from the caller.
			dataListCategory.UpdatedDate = DateTime.UtcNow;
			DataListCategory returnDataListCategory = dataListCategoryDAL.Update(dataListCategory);
			return returnDataListCategory;
        }

        public DataListCategory Delete(DataListCategory dataListCategory)
        {
			IDataListCategoryDAL dataListCategoryDAL = (IDataListCategoryDAL)ServiceLocator.GetInstance(typeof(IDataListCategoryDAL));
			dataListCategoryDAL.ConnectionString = Helper.GetSelretecConnectionString();
			dataListCategoryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			DataListCategory returnDataListCategory = dataListCategoryDAL.Delete(dataListCategory);
			return returnDataListCategory;
        }
    }
}
