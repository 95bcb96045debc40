using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    /// <summary>
    /// Static pass-through for ComType settings. The user is optional and defaults to null.
    /// </summary>
    public class ComTypeDALProxy
    {
        /// <summary>
        /// Get com type
        /// </summary>
        /// <param name="comType">comType</param>
        /// <param name="user">user</param>
        /// <returns>List of com type</returns> 
        public static List<ComType> Get(ComType comType, UserIdentity user=null)
        {
            // The service is looked up per call.
            IComTypeService comTypeService; 
            // The cast throws InvalidCastException if the registration does not implement
            // IComTypeService.
            comTypeService = (IComTypeService)ServiceLocator.GetInstance(typeof(IComTypeService));
            // A null user is passed on when the caller omits it.
            comTypeService.User = user;
            // The argument is the filter, and a list is returned.
            return comTypeService.Get(comType);
        }

        /// <summary>
        /// Insert com type
        /// </summary>
        /// <param name="comType">comType</param>
        /// <param name="user">user</param>
        /// <returns>com type</returns> 
        public static ComType Insert(ComType comType, UserIdentity user = null)
        {
            IComTypeService comTypeService; 
            comTypeService = (IComTypeService)ServiceLocator.GetInstance(typeof(IComTypeService));
            // Set the user before Insert.
            comTypeService.User = user;
            return comTypeService.Insert(comType);
        }

        /// <summary>
        /// Update com type
        /// </summary>
        /// <param name="comType">comType</param>
        /// <param name="user">user</param>
        /// <returns>com type</returns>  
        public static ComType Update(ComType comType, UserIdentity user=null)
        {
            IComTypeService comTypeService; 
            comTypeService = (IComTypeService)ServiceLocator.GetInstance(typeof(IComTypeService));
            // Set the user before Update.
            comTypeService.User = user;
            return comTypeService.Update(comType);
        }

        /// <summary>
        /// Delete com type
        /// </summary>
        /// <param name="comType">comType</param>
        /// <param name="user">user</param>
        /// <returns>com type</returns>
        public static ComType Delete(ComType comType, UserIdentity user=null)
        {
            IComTypeService comTypeService; 
            comTypeService = (IComTypeService)ServiceLocator.GetInstance(typeof(IComTypeService));
            // Set the user before Delete.
            comTypeService.User = user;
            return comTypeService.Delete(comType);
        } 
    } 
}
