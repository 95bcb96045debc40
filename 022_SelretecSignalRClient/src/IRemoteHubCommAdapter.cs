namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;

    #endregion

    /// <summary>
    /// Interface IRemoteHubCommAdapter
    /// </summary>
    public interface IRemoteHubCommAdapter
    {
        /// <summary>
        /// Connects the specified group name.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        void Connect(string groupName);

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="command">The command.</param>
        void SendCommand(string fromGroupName, string toGroupName, RemoteStatus command);
    }
}
