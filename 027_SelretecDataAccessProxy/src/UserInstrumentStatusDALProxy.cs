using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Static pass-through for current instrument status. It follows the same steps as the history
    /// proxy: resolve the service, set the user, then call it.
    /// </summary>
    public class UserInstrumentStatusDALProxy
    {
        /// <summary>
        /// Get user instrument status
        /// </summary>
        /// <param name="userInstrumentStatus">userInstrumentStatus</param>
        /// <param name="user">user</param>
        /// <returns>List of user instrument status</returns>
        public static List<UserInstrumentStatus> Get(UserInstrumentStatus userInstrumentStatus, UserIdentity user)
        {
            // The service is resolved on each call, so nothing is cached in this static class.
            IUserInstrumentStatusService userInstrumentStatusService;
            // The cast throws InvalidCastException if the registered object does not implement
            // IUserInstrumentStatusService.
            userInstrumentStatusService = (IUserInstrumentStatusService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusService));
            // User is required here. There is no default value, but null is still passed through
            // unchanged.
            userInstrumentStatusService.User = user;
            // The argument is used as the filter for the lookup. A list comes back, not a single
            // status.
            return userInstrumentStatusService.Get(userInstrumentStatus);
        }

        /// <summary>
        /// Insert user instrument status
        /// </summary>
        /// <param name="userInstrumentStatus">userInstrumentStatus</param>
        /// <param name="user">user</param>
        /// <returns>user instrument status</returns>
        public static UserInstrumentStatus Insert(UserInstrumentStatus userInstrumentStatus, UserIdentity user)
        {
            IUserInstrumentStatusService userInstrumentStatusService;
            userInstrumentStatusService = (IUserInstrumentStatusService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusService));
            // Set the user before Insert so the service sees the caller when it writes.
            userInstrumentStatusService.User = user;
            return userInstrumentStatusService.Insert(userInstrumentStatus);
        }

        /// <summary>
        /// Update user instrument status
        /// </summary>
        /// <param name="userInstrumentStatus">userInstrumentStatus</param>
        /// <param name="user">user</param>
        /// <returns>user instrument status</returns>
        public static UserInstrumentStatus Update(UserInstrumentStatus userInstrumentStatus, UserIdentity user)
        {
            IUserInstrumentStatusService userInstrumentStatusService;
            userInstrumentStatusService = (IUserInstrumentStatusService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusService));
            // Set the user before Update. The returned status is the service's result.
            userInstrumentStatusService.User = user;
            return userInstrumentStatusService.Update(userInstrumentStatus);
        }

        /// <summary>
        /// Delete user instrument status
        /// </summary>
        /// <param name="userInstrumentStatus">userInstrumentStatus</param>
        /// <param name="user">user</param>
        /// <returns>user instrument status</returns>
        public static UserInstrumentStatus Delete(UserInstrumentStatus userInstrumentStatus, UserIdentity user)
        {
            IUserInstrumentStatusService userInstrumentStatusService;
            userInstrumentStatusService = (IUserInstrumentStatusService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusService));
            // Set the user before Delete.
            userInstrumentStatusService.User = user;
            return userInstrumentStatusService.Delete(userInstrumentStatus);
        }
        
       /// <summary>
       /// Update the instrument status. Also add history entry for that status change
       /// </summary>
       /// <param name="userInstrumentStatusHistory">userInstrumentStatusHistory</param>
       /// <param name="user">user</param>
       /// <returns>userInstrumentStatusHistory</returns>
        public static UserInstrumentStatusHistory UpdateInstrumentStatusWithHistory(UserInstrumentStatusHistory userInstrumentStatusHistory,UserIdentity user)
        {
            // This method takes a history entry rather than a status. The status update and the
            // matching history record are both left to the status service in one call.
            IUserInstrumentStatusService userInstrumentStatusService;
            userInstrumentStatusService = (IUserInstrumentStatusService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusService));
            // The user must be set before the combined call, because both the status change and
            // the history entry are made by this instance.
            userInstrumentStatusService.User = user;
            // The history entry is returned as the service gives it back.
            return userInstrumentStatusService.UpdateInstrumentStatusWithHistory(userInstrumentStatusHistory);
        }
    }
}
