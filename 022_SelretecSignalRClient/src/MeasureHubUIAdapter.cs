/*
 * Shares one static MeasureHubSignalRClient across all UI adapter instances. It relays that
 * client's measurement status and device job response events to its own subscribers, and sends
 * cancel requests. CancelMeasure connects on demand, using fromGroupName as the group, when the
 * shared client is disconnected.
 */
using System;
using Microsoft.AspNet.SignalR.Client.Hubs;
using Selretec.Utilities;
using Selretec.Rest.DTO;
using Microsoft.AspNet.SignalR.Client;

namespace Selretec.SignalRClient
{
    public class MeasureHubUIAdapter : IMeasureHubUIAdapter
    {
        /// <summary>
        /// Static, so every adapter uses the same connection, and Disconnect on any one of them
        /// closes it for all.
        /// </summary>
        private static readonly MeasureHubSignalRClient measureHubClient = new MeasureHubSignalRClient();

        public MeasureHubUIAdapter()
        {
        }

        public event Action<string, string, DeviceJobResponse> RecieveDeviceJobResponseEvent;

        public event Action<string, string, MeasurementStatus> RecieveMeasurementStatusEvent;

        public void CancelMeasure(string fromGroupName, string toGroupName)
        {
            // Only the Disconnected state triggers a connect. In the Connecting or Reconnecting
            // state the send goes ahead on the existing connection.
            if (measureHubClient.State == ConnectionState.Disconnected)
            {
                Connect(fromGroupName);
            }
            measureHubClient.SendCancelMeasurement(fromGroupName, toGroupName);
        }

        /// <summary>
        /// Calling this twice keeps a single pair of handlers, so each event is raised once.
        /// </summary>
        public void Connect(string groupName)
        {
            measureHubClient.StartHub(groupName);
            // Removing a handler that was never added does nothing, so this is harmless on the
            // first Connect.
            measureHubClient.RecieveMeasurementStatusEvent -= MeasureHubClient_RecieveMeasurementStatusEvent;
            measureHubClient.RecieveDeviceJobResponseEvent -= MeasureHubClient_RecieveDeviceJobResponseEvent;
            measureHubClient.RecieveMeasurementStatusEvent += MeasureHubClient_RecieveMeasurementStatusEvent;
            measureHubClient.RecieveDeviceJobResponseEvent += MeasureHubClient_RecieveDeviceJobResponseEvent;
        }

        public void Disconnect()
        {
            // CloseHub clears every client event anyway, including handlers attached by other
            // adapter instances.
            measureHubClient.RecieveMeasurementStatusEvent -= MeasureHubClient_RecieveMeasurementStatusEvent;
            measureHubClient.RecieveDeviceJobResponseEvent -= MeasureHubClient_RecieveDeviceJobResponseEvent;
            measureHubClient.CloseHub();
        }

        /// <summary>
        /// Relays only when UI subscribers exist; otherwise the response is dropped.
        /// </summary>
        private void MeasureHubClient_RecieveDeviceJobResponseEvent(string fromGroupName, string toGroupName, DeviceJobResponse deviceJobResponse)
        {
            if (RecieveDeviceJobResponseEvent != null)
            {
                RecieveDeviceJobResponseEvent(fromGroupName, toGroupName, deviceJobResponse);
            }
        }

        private void MeasureHubClient_RecieveMeasurementStatusEvent(string fromGroupName, string toGroupName, MeasurementStatus measurementStatus)
        {
            if (RecieveMeasurementStatusEvent != null)
            {
                RecieveMeasurementStatusEvent(fromGroupName, toGroupName, measurementStatus);
            }
        }
    }
}
