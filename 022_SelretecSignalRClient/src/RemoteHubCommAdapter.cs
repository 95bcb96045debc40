/*
 * Forwards connect, disconnect and command sends to one static RemoteHubSignalRClient, which is
 * shared by every instance of this adapter.
 */
using Microsoft.AspNet.SignalR.Client.Hubs;
using Selretec.Utilities;
using Selretec.Rest.DTO;

namespace Selretec.SignalRClient
{
	public class RemoteHubCommAdapter : IRemoteHubCommAdapter
	{
		/// <summary>
		/// Static, so Disconnect from any instance closes the connection for all of them. This
		/// instance is separate from the one held by RemoteHubUIAdapter.
		/// </summary>
		private static readonly RemoteHubSignalRClient remoteHubClient = new RemoteHubSignalRClient();
		public void Connect(string groupName)
		{
			remoteHubClient.StartHub(groupName);
		}

		public void Disconnect()
		{
			remoteHubClient.CloseHub();
		}

		public void SendCommand(string fromGroupName, string toGroupName, RemoteStatus command)
		{
			remoteHubClient.SendCommand(fromGroupName, toGroupName, command);
		}
	}
}
