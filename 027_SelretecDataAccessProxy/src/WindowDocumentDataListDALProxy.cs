using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    /// <summary>
    /// Static pass-through for data lists attached to a window document. Each call resolves a
    /// service, sets the user on it, and forwards the request.
    /// </summary>
    public class WindowDocumentDataListDALProxy
    {
        /// <summary>
        /// Get window document data list
        /// </summary>
        /// <param name="windowDocumentDataList">windowDocumentDataList</param>
        /// <param name="user">user</param>
        /// <returns>List of window document data list</returns> 
        public static List<WindowDocumentDataList> Get(WindowDocumentDataList windowDocumentDataList, UserIdentity user)
        {
            // The service is looked up again on every call. Nothing is stored in a static field.
            IWindowDocumentDataListService windowDocumentDataListService; 
            // The cast throws InvalidCastException if the registered object does not implement
            // IWindowDocumentDataListService.
            windowDocumentDataListService = (IWindowDocumentDataListService)ServiceLocator.GetInstance(typeof(IWindowDocumentDataListService));
            // The user parameter is required but may still be null. It is assigned as given.
            windowDocumentDataListService.User = user;
            // The argument is used as the lookup filter, and the result is a list.
            return windowDocumentDataListService.Get(windowDocumentDataList);
        }

        /// <summary>
        /// Insert window document data list
        /// </summary>
        /// <param name="windowDocumentDataList">windowDocumentDataList</param>
        /// <param name="user">user</param>
        /// <returns>window document data list</returns> 
        public static WindowDocumentDataList Insert(WindowDocumentDataList windowDocumentDataList, UserIdentity user)
        {
            IWindowDocumentDataListService windowDocumentDataListService; 
            windowDocumentDataListService = (IWindowDocumentDataListService)ServiceLocator.GetInstance(typeof(IWindowDocumentDataListService));
            // Set the user before Insert so the write is made with this caller.
            windowDocumentDataListService.User = user;
            return windowDocumentDataListService.Insert(windowDocumentDataList);
        }

        /// <summary>
        /// Update window document data list
        /// </summary>
        /// <param name="windowDocumentDataList">windowDocumentDataList</param>
        /// <param name="user">user</param>
        /// <returns>window document data list</returns>  
        public static WindowDocumentDataList Update(WindowDocumentDataList windowDocumentDataList, UserIdentity user)
        {
            IWindowDocumentDataListService windowDocumentDataListService; 
            windowDocumentDataListService = (IWindowDocumentDataListService)ServiceLocator.GetInstance(typeof(IWindowDocumentDataListService));
            // Set the user before Update, or the update would run with whatever user the instance
            // already held.
            windowDocumentDataListService.User = user;
            return windowDocumentDataListService.Update(windowDocumentDataList);
        }

        /// <summary>
        /// Delete window document data list
        /// </summary>
        /// <param name="windowDocumentDataList">windowDocumentDataList</param>
        /// <param name="user">user</param>
        /// <returns>window document data list</returns>
        public static WindowDocumentDataList Delete(WindowDocumentDataList windowDocumentDataList, UserIdentity user)
        {
            IWindowDocumentDataListService windowDocumentDataListService; 
            windowDocumentDataListService = (IWindowDocumentDataListService)ServiceLocator.GetInstance(typeof(IWindowDocumentDataListService));
            // Set the user before Delete.
            windowDocumentDataListService.User = user;
            return windowDocumentDataListService.Delete(windowDocumentDataList);
        } 
    } 
}
