using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    /// <summary>
    /// Static pass-through for baud rate settings. The user is optional and defaults to null.
    /// </summary>
    public class BaudRateDALProxy
    {
        /// <summary>
        /// Get baud rate
        /// </summary>
        /// <param name="baudRate">baudRate</param>
        /// <param name="user">user</param>
        /// <returns>List of baud rate</returns> 
        public static List<BaudRate> Get(BaudRate baudRate, UserIdentity user= null)
        {
            // The service is looked up for each call.
            IBaudRateService baudRateService; 
            // The cast throws InvalidCastException if the registration does not implement
            // IBaudRateService.
            baudRateService = (IBaudRateService)ServiceLocator.GetInstance(typeof(IBaudRateService));
            // An omitted user arrives as null and is assigned unchanged.
            baudRateService.User = user;
            // The argument is the filter, and a list is returned.
            return baudRateService.Get(baudRate);
        }

        /// <summary>
        /// Insert baud rate
        /// </summary>
        /// <param name="baudRate">baudRate</param>
        /// <param name="user">user</param>
        /// <returns>baud rate</returns> 
        public static BaudRate Insert(BaudRate baudRate, UserIdentity user=null)
        {
            IBaudRateService baudRateService; 
            baudRateService = (IBaudRateService)ServiceLocator.GetInstance(typeof(IBaudRateService));
            // Set the user before Insert.
            baudRateService.User = user;
            return baudRateService.Insert(baudRate);
        }

        /// <summary>
        /// Update baud rate
        /// </summary>
        /// <param name="baudRate">baudRate</param>
        /// <param name="user">user</param>
        /// <returns>baud rate</returns>  
        public static BaudRate Update(BaudRate baudRate, UserIdentity user=null)
        {
            IBaudRateService baudRateService; 
            baudRateService = (IBaudRateService)ServiceLocator.GetInstance(typeof(IBaudRateService));
            // Set the user before Update.
            baudRateService.User = user;
            return baudRateService.Update(baudRate);
        }

        /// <summary>
        /// Delete baud rate
        /// </summary>
        /// <param name="baudRate">baudRate</param>
        /// <param name="user">user</param>
        /// <returns>baud rate</returns>
        public static BaudRate Delete(BaudRate baudRate, UserIdentity user=null)
        {
            IBaudRateService baudRateService; 
            baudRateService = (IBaudRateService)ServiceLocator.GetInstance(typeof(IBaudRateService));
            // Set the user before Delete.
            baudRateService.User = user;
            return baudRateService.Delete(baudRate);
        } 
    } 
}
