using Selretec.ICommunicationServicesContract;
using Selretec.Rest.DTO;
using SimpleInjector;

namespace Selretec.CommunicationProxy
{
    /// <summary>
    /// Remote Service Communication Proxy.
    /// </summary>
    public static class RemoteCommProxy
    {
        /// <summary>
        /// Enables the remote.
        /// </summary>
        /// <param name="remoteCommand">Command object for Remote Enable.</param>
        /// <param name="user">The Access token.</param>
        /// <returns></returns>
        public static RemoteCommand EnableRemote(RemoteCommand remoteCommand, UserIdentity user = null)
        {
            // The service is resolved per call and, being registered transient, is a fresh
            // instance, so setting User here affects only this call.
            var service = (IRemoteService)ServiceLocator.GetInstance(typeof(IRemoteService));
            // User is assigned before the call because the service reads it during EnableRemote; a
            // null user is passed through unchanged.
            service.User = user;

            return service.EnableRemote(remoteCommand);
        }

        /// <summary>
        /// Disables the remote.
        /// </summary>
        /// <param name="remoteCommand">Command object for Remote Disable.</param>
        /// <param name="user">The Access token.</param>
        /// <returns></returns>
        public static RemoteCommand DisableRemote(RemoteCommand remoteCommand, UserIdentity user = null)
        {
            // A fresh transient instance keeps this call's User from leaking into concurrent
            // callers.
            var service = (IRemoteService)ServiceLocator.GetInstance(typeof(IRemoteService));
            service.User = user;

            return service.DisableRemote(remoteCommand);
        }

    }

    /// <summary>
    /// Same pattern as the remote proxy: resolve, set User, delegate; the first call may trigger
    /// loading the implementation library.
    /// </summary>
    public static class UserComSettingCommProxy
    {
        /// <summary>
        /// Get all PC COM ports/Bluetooth connection information.
        /// </summary>
        /// <param name="comList">Command object for Get all COM port.</param>
        /// <param name="user">The Access token.</param>
        /// <returns></returns>
        public static ComList GetComList(ComList comList, UserIdentity user = null)
        {
            // Resolution can throw if the configured library lacks an IUserComSettingService
            // implementation.
            var service = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            service.User = user;

            return service.GetComList(comList);
        }

        /// <summary>
        /// Opens the com setting.
        /// </summary>
        /// <param name="userComSetting">The user COM.</param>
        /// <param name="user">The Access token.</param>
        /// <returns></returns>
        public static UserComSetting OpenComSeting(UserComSetting userComSetting, UserIdentity user = null)
        {
            // The User must be set on the resolved instance before OpenComSeting runs, since each
            // call gets its own instance.
            var service = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            service.User = user;

            return service.OpenComSeting(userComSetting);
        }

        /// <summary>
        /// Closes the com seting.
        /// </summary>
        /// <param name="userComSetting">User COM setting.</param>
        /// <param name="user">The Access token.</param>
        /// <returns></returns>
        public static UserComSetting CloseComSeting(UserComSetting userComSetting, UserIdentity user = null)
        {
            // Each call resolves its own instance, so the User set here is not shared with the
            // open call.
            var service = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            service.User = user;

            return service.CloseComSeting(userComSetting);
        }
    }

    /// <summary>
    /// Instrument command entry points; each resolves a new ICommunicationService and applies the
    /// caller's identity first.
    /// </summary>
    public static class CommunicationCommProxy
    {
        /// <summary>
        /// Communication service method.
        /// </summary>
        /// <param name="communicationCommand">Command object for Communication Service methods.</param>
        /// <param name="user">The Access token.</param>
        /// <returns></returns>
        public static CommunicationCommand Execute(CommunicationCommand communicationCommand, UserIdentity user = null)
        {
            // Resolution loads the implementation library on first use if ICommunicationService is
            // not yet registered.
            var service = (ICommunicationService)ServiceLocator.GetInstance(typeof(ICommunicationService));
            service.User = user;

            return service.Execute(communicationCommand);
        }

        /// <summary>
        /// Batch execute.
        /// </summary>
        /// <param name="communicationCommand">The communication command.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public static CommunicationCommand BatchExecute(CommunicationCommand communicationCommand, UserIdentity user = null)
        {
            // BatchExecute uses the same single command object as Execute; batching is left to the
            // service.
            var service = (ICommunicationService)ServiceLocator.GetInstance(typeof(ICommunicationService));
            service.User = user;

            return service.BatchExecute(communicationCommand);
        }

        /// <summary>
        /// Gets the instrument information.
        /// </summary>
        /// <param name="communicationCommand">The communication command.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public static CommunicationCommand GetInstrumentInfo(CommunicationCommand communicationCommand, UserIdentity user = null)
        {
            // User is set before GetInstrumentInfo for the same per-call reason as Execute.
            var service = (ICommunicationService)ServiceLocator.GetInstance(typeof(ICommunicationService));
            service.User = user;

            return service.GetInstrumentInfo(communicationCommand);
        }

    }
}
