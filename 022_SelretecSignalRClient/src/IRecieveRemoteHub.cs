namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;

    #endregion

    /// <summary>
    /// IRecieveRemoteHub
    /// </summary>
    public interface IRecieveRemoteHub
    {
        /// <summary>
        /// Recieves the heartbeat.
        /// </summary>
        void RecieveHeartbeat();

        /// <summary>
        /// Recieves the command.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="command">The command.</param>
        void RecieveCommand(string fromGroupName, string toGroupName, RemoteStatus command);
    }
}
