namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;
    using System;

    #endregion

    /// <summary>
    /// Interface IRemoteHubUIAdapter
    /// </summary>
    public interface IRemoteHubUIAdapter
    {
        /// <summary>
        /// Occurs when [recieve command event].
        /// </summary>
        event Action<string, string, RemoteStatus> RecieveCommandEvent;

        /// <summary>
        /// Connects the specified group name.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        void Connect(string groupName);

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        void Disconnect();
    }
}
