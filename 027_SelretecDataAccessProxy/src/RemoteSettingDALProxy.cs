/*
 * Passes RemoteSetting operations to the IRemoteSettingService implementation that ServiceLocator
 * loads. It offers Get, Insert, Update, Delete and an Upsert that takes one setting. Each method
 * resolves a transient service, sets its User from the argument and returns the service result
 * unchanged, with no validation or caching.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Static-only class; every method depends on ServiceLocator having a registration for
    /// IRemoteSettingService.
    /// </summary>
    public class RemoteSettingDALProxy
    {
        #region RemoteSetting

        /// <summary>
        /// Gets the RemoteSetting details
        /// </summary>
        /// <param name="RemoteSettingObj">RemoteSettingObj</param>
        /// <returns>RemoteSetting</returns>
        public static List<RemoteSetting> Get(RemoteSetting remoteSetting, UserIdentity user)
        {
            // If the interface is not yet registered, this call loads the container under
            // ServiceLocator's lock first.
            IRemoteSettingService remoteSettingService = (IRemoteSettingService)ServiceLocator.GetInstance(typeof(IRemoteSettingService));
            remoteSettingService.User = user;
            // The list comes back exactly as the service built it.
            return remoteSettingService.Get(remoteSetting);
        }

        /// <summary>
        /// Adds the RemoteSetting
        /// </summary>
        /// <param name="agent">RemoteSettingObj</param>
        /// <returns>Added RemoteSetting</returns>
        public static RemoteSetting Insert(RemoteSetting remoteSetting, UserIdentity user)
        {
            IRemoteSettingService remoteSettingService = (IRemoteSettingService)ServiceLocator.GetInstance(typeof(IRemoteSettingService));
            remoteSettingService.User = user;
            // The returned setting comes from the service, not from the argument.
            return remoteSettingService.Insert(remoteSetting);
        }

        /// <summary>
		/// Updates the remote setting
		/// </summary>
		/// <param name="agent">remoteSetting</param>
		/// <returns>Updated remoteSetting</returns>
		public static RemoteSetting Update(RemoteSetting remoteSetting, UserIdentity user)
        {
            IRemoteSettingService remoteSettingService = (IRemoteSettingService)ServiceLocator.GetInstance(typeof(IRemoteSettingService));
            remoteSettingService.User = user;
            return remoteSettingService.Update(remoteSetting);
        }

        /// <summary>
		/// Deletes the remote setting
		/// </summary>
		/// <param name="agent">remoteSetting</param>
		/// <returns>Update remoteSetting</returns>
		public static RemoteSetting Delete(RemoteSetting remoteSetting, UserIdentity user)
        {
            IRemoteSettingService remoteSettingService = (IRemoteSettingService)ServiceLocator.GetInstance(typeof(IRemoteSettingService));
            remoteSettingService.User = user;
            return remoteSettingService.Delete(remoteSetting);
        }

        /// <summary>
        /// Upserts the remote setting
        /// </summary>
        /// <param name="agent">remoteSetting</param>
        /// <returns>Upserted remoteSetting</returns>
        public static RemoteSetting Upsert(RemoteSetting remoteSetting, UserIdentity user)
        {
            IRemoteSettingService remoteSettingService = (IRemoteSettingService)ServiceLocator.GetInstance(typeof(IRemoteSettingService));
            remoteSettingService.User = user;
            // Single-item upsert; choosing between insert and update is left to the service.
            return remoteSettingService.Upsert(remoteSetting);
        }

        #endregion
    }
}
