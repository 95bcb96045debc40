/*
 * Wraps IUserInstrumentStatusHistoryService behind static Get, Insert, Update and Delete calls for
 * UserInstrumentStatusHistory records. Each method fetches the service from ServiceLocator, casts
 * it, assigns the caller's identity to User and then invokes the same-named operation, returning
 * its result. Unlike the proxies with an optional user, every method here requires the identity
 * argument, although null can still be passed explicitly. The class itself stores nothing between
 * calls.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;


namespace Selretec.DataAccessProxy
{
    public class UserInstrumentStatusHistoryDALProxy
    {
        /// <summary>
        /// Get user instrument status history
        /// </summary>
        /// <param name="userInstrumentStatusHistory">userInstrumentStatusHistory</param>
        /// <param name="user">user</param>
        /// <returns>List of user instrument status history</returns>
        public static List<UserInstrumentStatusHistory> Get(UserInstrumentStatusHistory userInstrumentStatusHistory, UserIdentity user)
        {
            IUserInstrumentStatusHistoryService userInstrumentStatusHistoryService;
            // The service is located afresh on each call. A registered object that does not
            // implement IUserInstrumentStatusHistoryService causes an InvalidCastException here.
            userInstrumentStatusHistoryService = (IUserInstrumentStatusHistoryService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusHistoryService));
            // User must be assigned before the operation, because the service acts on behalf of
            // whoever is set here. This parameter has no default, so callers must always pass a
            // value.
            userInstrumentStatusHistoryService.User = user;
            // The list is returned exactly as the service produced it.
            return userInstrumentStatusHistoryService.Get(userInstrumentStatusHistory);
        }

        /// <summary>
        /// Insert user instrument status history
        /// </summary>
        /// <param name="userInstrumentStatusHistory">userInstrumentStatusHistory</param>
        /// <param name="user">user</param>
        /// <returns>user instrument status history</returns>
        public static UserInstrumentStatusHistory Insert(UserInstrumentStatusHistory userInstrumentStatusHistory, UserIdentity user)
        {
            IUserInstrumentStatusHistoryService userInstrumentStatusHistoryService;
            userInstrumentStatusHistoryService = (IUserInstrumentStatusHistoryService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusHistoryService));
            userInstrumentStatusHistoryService.User = user;
            // The service's returned record is what the caller gets back, not the DTO that was
            // passed in.
            return userInstrumentStatusHistoryService.Insert(userInstrumentStatusHistory);
        }

        /// <summary>
        /// Update user instrument status history
        /// </summary>
        /// <param name="userInstrumentStatusHistory">userInstrumentStatusHistory</param>
        /// <param name="user">user</param>
        /// <returns>user instrument status history</returns>
        public static UserInstrumentStatusHistory Update(UserInstrumentStatusHistory userInstrumentStatusHistory, UserIdentity user)
        {
            IUserInstrumentStatusHistoryService userInstrumentStatusHistoryService;
            userInstrumentStatusHistoryService = (IUserInstrumentStatusHistoryService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusHistoryService));
            userInstrumentStatusHistoryService.User = user;
            // Update forwards the DTO and returns the service's result without checking it.
            return userInstrumentStatusHistoryService.Update(userInstrumentStatusHistory);
        }

        /// <summary>
        /// Delete user instrument status history
        /// </summary>
        /// <param name="userInstrumentStatusHistory">userInstrumentStatusHistory</param>
        /// <param name="user">user</param>
        /// <returns>user instrument status history</returns>
        public static UserInstrumentStatusHistory Delete(UserInstrumentStatusHistory userInstrumentStatusHistory, UserIdentity user)
        {
            IUserInstrumentStatusHistoryService userInstrumentStatusHistoryService;
            userInstrumentStatusHistoryService = (IUserInstrumentStatusHistoryService)ServiceLocator.GetInstance(typeof(IUserInstrumentStatusHistoryService));
            userInstrumentStatusHistoryService.User = user;
            // Delete follows the same order: resolve the service, set User, then call.
            return userInstrumentStatusHistoryService.Delete(userInstrumentStatusHistory);
        }
    }
}
