/*
 * Sends create, read, update and delete calls for WindowDocumentGraph to the service registered
 * under IWindowDocumentGraphService. Each method takes the same path: look up the service through
 * ServiceLocator, cast it, set User to the supplied identity, then call the same-named operation
 * with the DTO. The service's result or exception reaches the caller directly. Because the
 * identity travels only through User on the located object, it has to be set before the operation,
 * and every method here does so.
 */
using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    public class WindowDocumentGraphDALProxy
    {
        /// <summary>
        /// Get window document graph
        /// </summary>
        /// <param name="windowDocumentGraph">windowDocumentGraph</param>
        /// <param name="user">user</param>
        /// <returns>List of window document graph</returns> 
        public static List<WindowDocumentGraph> Get(WindowDocumentGraph windowDocumentGraph, UserIdentity user)
        {
            IWindowDocumentGraphService windowDocumentGraphService; 
            // A fresh lookup happens per call. If the registered object does not implement
            // IWindowDocumentGraphService, the cast throws InvalidCastException.
            windowDocumentGraphService = (IWindowDocumentGraphService)ServiceLocator.GetInstance(typeof(IWindowDocumentGraphService));
            // The user argument is required in this class, but a null value is still accepted and
            // passed on to the service.
            windowDocumentGraphService.User = user;
            // The list the service returns, empty or not, goes straight back to the caller.
            return windowDocumentGraphService.Get(windowDocumentGraph);
        }

        /// <summary>
        /// Insert window document graph
        /// </summary>
        /// <param name="windowDocumentGraph">windowDocumentGraph</param>
        /// <param name="user">user</param>
        /// <returns>window document graph</returns> 
        public static WindowDocumentGraph Insert(WindowDocumentGraph windowDocumentGraph, UserIdentity user)
        {
            IWindowDocumentGraphService windowDocumentGraphService; 
            windowDocumentGraphService = (IWindowDocumentGraphService)ServiceLocator.GetInstance(typeof(IWindowDocumentGraphService));
            windowDocumentGraphService.User = user;
            // The inserted graph returned here is the service's result, not the DTO that was
            // passed in.
            return windowDocumentGraphService.Insert(windowDocumentGraph);
        }

        /// <summary>
        /// Update window document graph
        /// </summary>
        /// <param name="windowDocumentGraph">windowDocumentGraph</param>
        /// <param name="user">user</param>
        /// <returns>window document graph</returns>  
        public static WindowDocumentGraph Update(WindowDocumentGraph windowDocumentGraph, UserIdentity user)
        {
            IWindowDocumentGraphService windowDocumentGraphService; 
            windowDocumentGraphService = (IWindowDocumentGraphService)ServiceLocator.GetInstance(typeof(IWindowDocumentGraphService));
            windowDocumentGraphService.User = user;
            // Update passes the DTO through and returns the service's result.
            return windowDocumentGraphService.Update(windowDocumentGraph);
        }

        /// <summary>
        /// Delete window document graph
        /// </summary>
        /// <param name="windowDocumentGraph">windowDocumentGraph</param>
        /// <param name="user">user</param>
        /// <returns>window document graph</returns>
        public static WindowDocumentGraph Delete(WindowDocumentGraph windowDocumentGraph, UserIdentity user)
        {
            IWindowDocumentGraphService windowDocumentGraphService; 
            windowDocumentGraphService = (IWindowDocumentGraphService)ServiceLocator.GetInstance(typeof(IWindowDocumentGraphService));
            windowDocumentGraphService.User = user;
            // Delete returns whatever the service's Delete produces.
            return windowDocumentGraphService.Delete(windowDocumentGraph);
        } 
    } 
}
