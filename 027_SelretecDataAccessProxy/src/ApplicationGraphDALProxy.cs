/*
 * Offers static create, read, update and delete calls for ApplicationGraph records, so callers
 * never hold a service reference themselves. Each method asks ServiceLocator for the object
 * registered under IApplicationGraphService, casts it to that interface, stores the caller's
 * identity in its User property and passes the DTO to the matching service method. Whatever the
 * service returns goes straight back to the caller. The class has no fields, and the only state it
 * changes is User on the located service, which is set before each operation runs.
 */
using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    public class ApplicationGraphDALProxy
    {
        /// <summary>
        /// Get application graph
        /// </summary>
        /// <param name="applicationGraph">applicationGraph</param>
        /// <param name="user">user</param>
        /// <returns>List of application graph</returns> 
        public static List<ApplicationGraph> Get(ApplicationGraph applicationGraph, UserIdentity user=null)
        {
            IApplicationGraphService applicationGraphService; 
            // The service is looked up on every call rather than cached, so the implementation
            // registered at call time is the one used. If the registered object does not implement
            // IApplicationGraphService, this cast throws InvalidCastException.
            applicationGraphService = (IApplicationGraphService)ServiceLocator.GetInstance(typeof(IApplicationGraphService));
            // User is assigned before the operation so the service acts for this caller. When the
            // optional argument is omitted, the service receives null.
            applicationGraphService.User = user;
            // The list comes back exactly as the service built it, and the proxy does not check it
            // for null or empty.
            return applicationGraphService.Get(applicationGraph);
        }

        /// <summary>
        /// Insert application graph
        /// </summary>
        /// <param name="applicationGraph">applicationGraph</param>
        /// <param name="user">user</param>
        /// <returns>application graph</returns> 
        public static ApplicationGraph Insert(ApplicationGraph applicationGraph, UserIdentity user=null)
        {
            IApplicationGraphService applicationGraphService; 
            applicationGraphService = (IApplicationGraphService)ServiceLocator.GetInstance(typeof(IApplicationGraphService));
            applicationGraphService.User = user;
            // Insert returns the service's result, not the argument, so any values the service
            // fills in reach the caller only through this return value.
            return applicationGraphService.Insert(applicationGraph);
        }

        /// <summary>
        /// Update application graph
        /// </summary>
        /// <param name="applicationGraph">applicationGraph</param>
        /// <param name="user">user</param>
        /// <returns>application graph</returns>  
        public static ApplicationGraph Update(ApplicationGraph applicationGraph, UserIdentity user=null)
        {
            IApplicationGraphService applicationGraphService; 
            applicationGraphService = (IApplicationGraphService)ServiceLocator.GetInstance(typeof(IApplicationGraphService));
            applicationGraphService.User = user;
            return applicationGraphService.Update(applicationGraph);
        }

        /// <summary>
        /// Delete application graph
        /// </summary>
        /// <param name="applicationGraph">applicationGraph</param>
        /// <param name="user">user</param>
        /// <returns>application graph</returns>
        public static ApplicationGraph Delete(ApplicationGraph applicationGraph, UserIdentity user=null)
        {
            IApplicationGraphService applicationGraphService; 
            applicationGraphService = (IApplicationGraphService)ServiceLocator.GetInstance(typeof(IApplicationGraphService));
            applicationGraphService.User = user;
            // Delete also returns the service's object unchanged.
            return applicationGraphService.Delete(applicationGraph);
        } 
    } 
}
