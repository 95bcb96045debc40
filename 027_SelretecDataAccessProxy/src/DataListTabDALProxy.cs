using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    /// <summary>
    /// Static pass-through for data list tabs. The user is optional and defaults to null.
    /// </summary>
    public class DataListTabDALProxy
    {
        /// <summary>
        /// Get data list tab
        /// </summary>
        /// <param name="dataListTab">dataListTab</param>
        /// <param name="user">user</param>
        /// <returns>List of data list tab</returns> 
        public static List<DataListTab> Get(DataListTab dataListTab, UserIdentity user=null)
        {
            // The service is looked up per call, not stored.
            IDataListTabService dataListTabService; 
            // The cast throws InvalidCastException if the registration does not implement
            // IDataListTabService.
            dataListTabService = (IDataListTabService)ServiceLocator.GetInstance(typeof(IDataListTabService));
            // An omitted user arrives as null and is assigned unchanged.
            dataListTabService.User = user;
            // The argument is the filter, and a list is returned.
            return dataListTabService.Get(dataListTab);
        }

        /// <summary>
        /// Insert data list tab
        /// </summary>
        /// <param name="dataListTab">dataListTab</param>
        /// <param name="user">user</param>
        /// <returns>data list tab</returns> 
        public static DataListTab Insert(DataListTab dataListTab, UserIdentity user=null)
        {
            IDataListTabService dataListTabService; 
            dataListTabService = (IDataListTabService)ServiceLocator.GetInstance(typeof(IDataListTabService));
            // Set the user before Insert.
            dataListTabService.User = user;
            return dataListTabService.Insert(dataListTab);
        }

        /// <summary>
        /// Update data list tab
        /// </summary>
        /// <param name="dataListTab">dataListTab</param>
        /// <param name="user">user</param>
        /// <returns>data list tab</returns>  
        public static DataListTab Update(DataListTab dataListTab, UserIdentity user=null)
        {
            IDataListTabService dataListTabService; 
            dataListTabService = (IDataListTabService)ServiceLocator.GetInstance(typeof(IDataListTabService));
            // Set the user before Update.
            dataListTabService.User = user;
            return dataListTabService.Update(dataListTab);
        }

        /// <summary>
        /// Delete data list tab
        /// </summary>
        /// <param name="dataListTab">dataListTab</param>
        /// <param name="user">user</param>
        /// <returns>data list tab</returns>
        public static DataListTab Delete(DataListTab dataListTab, UserIdentity user=null)
        {
            IDataListTabService dataListTabService; 
            dataListTabService = (IDataListTabService)ServiceLocator.GetInstance(typeof(IDataListTabService));
            // Set the user before Delete.
            dataListTabService.User = user;
            return dataListTabService.Delete(dataListTab);
        } 
    } 
}
