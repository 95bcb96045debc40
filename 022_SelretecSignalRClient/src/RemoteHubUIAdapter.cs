/*
 * Owns its own static RemoteHubSignalRClient, shared by all UI adapter instances, and raises that
 * client's command notifications as its own event.
 */
using System;
using Microsoft.AspNet.SignalR.Client.Hubs;
using Selretec.Utilities;
using Selretec.Rest.DTO;

namespace Selretec.SignalRClient
{
    public class RemoteHubUIAdapter : IRemoteHubUIAdapter
    {
        private static readonly RemoteHubSignalRClient remoteHubClient = new RemoteHubSignalRClient();
        public event Action<string, string, RemoteStatus> RecieveCommandEvent;

        public void Connect(string groupName)
        {
            remoteHubClient.StartHub(groupName);
            // Attached after StartHub returns; commands received before this line runs are not
            // relayed.
            remoteHubClient.RecieveCommandEvent += RemoteHubClientRecieveCommandEvent;
        }

        void RemoteHubClientRecieveCommandEvent(string fromGroupName, string toGroupName, RemoteStatus command)
        {
            if (RecieveCommandEvent != null)
            {
                RecieveCommandEvent(fromGroupName, toGroupName, command);
            }
        }

        public void Disconnect()
        {
            // The handler is detached before the connection is closed, so no command reaches it
            // during shutdown.
            remoteHubClient.RecieveCommandEvent -= RemoteHubClientRecieveCommandEvent;
            remoteHubClient.CloseHub();
        }
    }
}
