using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    /// <summary>
    /// Static pass-through for data list categories. The user is optional and defaults to null.
    /// </summary>
    public class DataListCategoryDALProxy
    {
        /// <summary>
        /// Get data list category
        /// </summary>
        /// <param name="dataListCategory">dataListCategory</param>
        /// <param name="user">user</param>
        /// <returns>List of data list category</returns> 
        public static List<DataListCategory> Get(DataListCategory dataListCategory, UserIdentity user=null)
        {
            // The service is looked up for each call, and no instance is kept.
            IDataListCategoryService dataListCategoryService; 
            // The cast throws InvalidCastException if the registration does not implement
            // IDataListCategoryService.
            dataListCategoryService = (IDataListCategoryService)ServiceLocator.GetInstance(typeof(IDataListCategoryService));
            // When the caller omits user, null is assigned and the call runs without a caller
            // attached.
            dataListCategoryService.User = user;
            // The argument is used as the lookup filter, and a list comes back.
            return dataListCategoryService.Get(dataListCategory);
        }

        /// <summary>
        /// Insert data list category
        /// </summary>
        /// <param name="dataListCategory">dataListCategory</param>
        /// <param name="user">user</param>
        /// <returns>data list category</returns> 
        public static DataListCategory Insert(DataListCategory dataListCategory, UserIdentity user=null)
        {
            IDataListCategoryService dataListCategoryService; 
            dataListCategoryService = (IDataListCategoryService)ServiceLocator.GetInstance(typeof(IDataListCategoryService));
            // Set the user before Insert. It may be null.
            dataListCategoryService.User = user;
            return dataListCategoryService.Insert(dataListCategory);
        }

        /// <summary>
        /// Update data list category
        /// </summary>
        /// <param name="dataListCategory">dataListCategory</param>
        /// <param name="user">user</param>
        /// <returns>data list category</returns>  
        public static DataListCategory Update(DataListCategory dataListCategory, UserIdentity user=null)
        {
            IDataListCategoryService dataListCategoryService; 
            dataListCategoryService = (IDataListCategoryService)ServiceLocator.GetInstance(typeof(IDataListCategoryService));
            // Set the user before Update.
            dataListCategoryService.User = user;
            return dataListCategoryService.Update(dataListCategory);
        }

        /// <summary>
        /// Delete data list category
        /// </summary>
        /// <param name="dataListCategory">dataListCategory</param>
        /// <param name="user">user</param>
        /// <returns>data list category</returns>
        public static DataListCategory Delete(DataListCategory dataListCategory, UserIdentity user=null)
        {
            IDataListCategoryService dataListCategoryService; 
            dataListCategoryService = (IDataListCategoryService)ServiceLocator.GetInstance(typeof(IDataListCategoryService));
            // Set the user before Delete.
            dataListCategoryService.User = user;
            return dataListCategoryService.Delete(dataListCategory);
        } 
    } 
}
