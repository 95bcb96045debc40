/*
 * Gives static access to WindowDocument storage by delegating to whichever IWindowDocumentService
 * ServiceLocator provides. In every method, the service is resolved and cast first, the user
 * argument is copied into its User property, and then the matching Get, Insert, Update or Delete
 * runs with the DTO. The user parameter is required in each signature. The proxy keeps no fields
 * and adds no validation or error handling.
 */
using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    public class WindowDocumentDALProxy
    {
        /// <summary>
        /// Get window document
        /// </summary>
        /// <param name="windowDocument">windowDocument</param>
        /// <param name="user">user</param>
        /// <returns>List of window document</returns> 
        public static List<WindowDocument> Get(WindowDocument windowDocument, UserIdentity user)
        {
            IWindowDocumentService windowDocumentService; 
            // Resolved by interface type on each call. The cast throws InvalidCastException when
            // the registered object does not implement IWindowDocumentService.
            windowDocumentService = (IWindowDocumentService)ServiceLocator.GetInstance(typeof(IWindowDocumentService));
            // Setting User before the call lets the service see which caller made the request.
            windowDocumentService.User = user;
            // The returned list is passed on without any null or empty check.
            return windowDocumentService.Get(windowDocument);
        }

        /// <summary>
        /// Insert window document
        /// </summary>
        /// <param name="windowDocument">windowDocument</param>
        /// <param name="user">user</param>
        /// <returns>window document</returns> 
        public static WindowDocument Insert(WindowDocument windowDocument, UserIdentity user)
        {
            IWindowDocumentService windowDocumentService; 
            windowDocumentService = (IWindowDocumentService)ServiceLocator.GetInstance(typeof(IWindowDocumentService));
            windowDocumentService.User = user;
            // The caller receives the service's result rather than the original argument.
            return windowDocumentService.Insert(windowDocument);
        }

        /// <summary>
        /// Update window document
        /// </summary>
        /// <param name="windowDocument">windowDocument</param>
        /// <param name="user">user</param>
        /// <returns>window document</returns>  
        public static WindowDocument Update(WindowDocument windowDocument, UserIdentity user)
        {
            IWindowDocumentService windowDocumentService; 
            windowDocumentService = (IWindowDocumentService)ServiceLocator.GetInstance(typeof(IWindowDocumentService));
            windowDocumentService.User = user;
            return windowDocumentService.Update(windowDocument);
        }

        /// <summary>
        /// Delete window document
        /// </summary>
        /// <param name="windowDocument">windowDocument</param>
        /// <param name="user">user</param>
        /// <returns>window document</returns>
        public static WindowDocument Delete(WindowDocument windowDocument, UserIdentity user)
        {
            IWindowDocumentService windowDocumentService; 
            windowDocumentService = (IWindowDocumentService)ServiceLocator.GetInstance(typeof(IWindowDocumentService));
            windowDocumentService.User = user;
            // Whatever the service's Delete returns is handed back unchanged.
            return windowDocumentService.Delete(windowDocument);
        } 
    } 
}
