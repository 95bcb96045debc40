/*
 * Routes create, read, update and delete requests for DataLength records through the
 * IDataLengthService implementation held by ServiceLocator. Every method performs the same three
 * steps: it resolves and casts the service, copies the caller's identity into the service's User
 * property, then calls the like-named service method and returns its result. The class holds no
 * state of its own, so calls share nothing here beyond whatever the locator hands back.
 */
using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    public class DataLengthDALProxy
    {
        /// <summary>
        /// Get data length
        /// </summary>
        /// <param name="dataLength">dataLength</param>
        /// <param name="user">user</param>
        /// <returns>List of data length</returns> 
        public static List<DataLength> Get(DataLength dataLength, UserIdentity user=null)
        {
            IDataLengthService dataLengthService; 
            // A new lookup happens on each call. A registered object that does not implement
            // IDataLengthService makes this cast fail with InvalidCastException.
            dataLengthService = (IDataLengthService)ServiceLocator.GetInstance(typeof(IDataLengthService));
            // This assignment must come before the operation below, because the service reads the
            // caller from User. The parameter defaults to null.
            dataLengthService.User = user;
            return dataLengthService.Get(dataLength);
        }

        /// <summary>
        /// Insert data length
        /// </summary>
        /// <param name="dataLength">dataLength</param>
        /// <param name="user">user</param>
        /// <returns>data length</returns> 
        public static DataLength Insert(DataLength dataLength, UserIdentity user=null)
        {
            IDataLengthService dataLengthService; 
            dataLengthService = (IDataLengthService)ServiceLocator.GetInstance(typeof(IDataLengthService));
            dataLengthService.User = user;
            // The inserted record is whatever the service returns. The proxy adds no checks before
            // or after the call.
            return dataLengthService.Insert(dataLength);
        }

        /// <summary>
        /// Update data length
        /// </summary>
        /// <param name="dataLength">dataLength</param>
        /// <param name="user">user</param>
        /// <returns>data length</returns>  
        public static DataLength Update(DataLength dataLength, UserIdentity user=null)
        {
            IDataLengthService dataLengthService; 
            dataLengthService = (IDataLengthService)ServiceLocator.GetInstance(typeof(IDataLengthService));
            dataLengthService.User = user;
            return dataLengthService.Update(dataLength);
        }

        /// <summary>
        /// Delete data length
        /// </summary>
        /// <param name="dataLength">dataLength</param>
        /// <param name="user">user</param>
        /// <returns>data length</returns>
        public static DataLength Delete(DataLength dataLength, UserIdentity user=null)
        {
            IDataLengthService dataLengthService; 
            dataLengthService = (IDataLengthService)ServiceLocator.GetInstance(typeof(IDataLengthService));
            dataLengthService.User = user;
            return dataLengthService.Delete(dataLength);
        } 
    } 
}
