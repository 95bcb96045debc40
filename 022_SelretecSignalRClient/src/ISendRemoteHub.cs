namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;

    #endregion

    /// <summary>
    /// ISendRemoteHub
    /// </summary>
    public interface ISendRemoteHub
    {
        /// <summary>
        /// Sends the heart beat.
        /// </summary>
        void SendHeartBeat();

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="command">The command.</param>
        void SendCommand(string fromGroupName, string toGroupName, RemoteStatus command);
    }
}
