using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    /// <summary>
    /// Static pass-through for data list items. The user is optional and defaults to null.
    /// </summary>
    public class DataListItemDALProxy
    {
        /// <summary>
        /// Get data list item
        /// </summary>
        /// <param name="dataListItem">dataListItem</param>
        /// <param name="user">user</param>
        /// <returns>List of data list item</returns> 
        public static List<DataListItem> Get(DataListItem dataListItem, UserIdentity user=null)
        {
            // The service is resolved on every call, with no caching.
            IDataListItemService dataListItemService; 
            // The cast throws InvalidCastException if the registered type does not implement
            // IDataListItemService.
            dataListItemService = (IDataListItemService)ServiceLocator.GetInstance(typeof(IDataListItemService));
            // A null user is set as given when the caller leaves it out.
            dataListItemService.User = user;
            // The argument is the filter, and a list is returned.
            return dataListItemService.Get(dataListItem);
        }

        /// <summary>
        /// Insert data list item
        /// </summary>
        /// <param name="dataListItem">dataListItem</param>
        /// <param name="user">user</param>
        /// <returns>data list item</returns> 
        public static DataListItem Insert(DataListItem dataListItem, UserIdentity user=null)
        {
            IDataListItemService dataListItemService; 
            dataListItemService = (IDataListItemService)ServiceLocator.GetInstance(typeof(IDataListItemService));
            // Set the user before Insert.
            dataListItemService.User = user;
            return dataListItemService.Insert(dataListItem);
        }

        /// <summary>
        /// Update data list item
        /// </summary>
        /// <param name="dataListItem">dataListItem</param>
        /// <param name="user">user</param>
        /// <returns>data list item</returns>  
        public static DataListItem Update(DataListItem dataListItem, UserIdentity user=null)
        {
            IDataListItemService dataListItemService; 
            dataListItemService = (IDataListItemService)ServiceLocator.GetInstance(typeof(IDataListItemService));
            // Set the user before Update.
            dataListItemService.User = user;
            return dataListItemService.Update(dataListItem);
        }

        /// <summary>
        /// Delete data list item
        /// </summary>
        /// <param name="dataListItem">dataListItem</param>
        /// <param name="user">user</param>
        /// <returns>data list item</returns>
        public static DataListItem Delete(DataListItem dataListItem, UserIdentity user=null)
        {
            IDataListItemService dataListItemService; 
            dataListItemService = (IDataListItemService)ServiceLocator.GetInstance(typeof(IDataListItemService));
            // Set the user before Delete.
            dataListItemService.User = user;
            return dataListItemService.Delete(dataListItem);
        } 
    } 
}
