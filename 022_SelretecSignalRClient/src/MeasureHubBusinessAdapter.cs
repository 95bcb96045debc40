/*
 * Gives each adapter instance its own MeasureHubSignalRClient, not a shared one. Send calls go
 * straight to that client, and the client's cancel notifications are raised again as this
 * adapter's event.
 */
using System;
using Microsoft.AspNet.SignalR.Client.Hubs;
using Selretec.Utilities;
using Selretec.Rest.DTO;
using Microsoft.AspNet.SignalR.Client;

namespace Selretec.SignalRClient
{
    public class MeasureHubBusinessAdapter : IMeasureHubBusinessAdapter
    {
        private readonly MeasureHubSignalRClient measureHubClient;
        public MeasureHubBusinessAdapter()
        {
            measureHubClient = new MeasureHubSignalRClient();
        }

        public event Action<string, string> RecieveCancelMeasurementEvent;

        /// <summary>
        /// The handler is attached only after StartHub returns, so a cancel that arrives while the
        /// connection is still starting is not relayed.
        /// </summary>
        public void Connect(string groupName)
        {
            measureHubClient.StartHub(groupName);
            measureHubClient.RecieveCancelMeasurementEvent += MeasureHubClient_RecieveCancelMeasurementEvent;
        }

        public void Disconnect()
        {
            // The handler is removed before CloseHub, which also clears every subscriber on the
            // client.
            measureHubClient.RecieveCancelMeasurementEvent -= MeasureHubClient_RecieveCancelMeasurementEvent;
            measureHubClient.CloseHub();
        }

        public void SendMeasurementStatus(string fromGroupName, string toGroupName, MeasurementStatus measurementStatus)
        {
            measureHubClient.SendMeasurementStatus(fromGroupName, toGroupName, measurementStatus);
        }

        public void SendDeviceJobResponse(string fromGroupName, string toGroupName, DeviceJobResponse deviceJobResponse)
        {
            measureHubClient.SendDeviceJobResponse(fromGroupName, toGroupName, deviceJobResponse);
        }


        /// <summary>
        /// When nothing subscribes to this adapter's event, the cancel is dropped.
        /// </summary>
        private void MeasureHubClient_RecieveCancelMeasurementEvent(string fromGroupName, string toGroupName)
        {
            if (RecieveCancelMeasurementEvent != null)
            {
                RecieveCancelMeasurementEvent(fromGroupName, toGroupName);
            }
        }
    }
}
