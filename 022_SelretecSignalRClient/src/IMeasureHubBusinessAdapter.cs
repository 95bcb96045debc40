namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;
    using System;

    #endregion

    /// <summary>
    /// Interface IMeasureHubBusinessAdapter
    /// </summary>
    public interface IMeasureHubBusinessAdapter
    {
        #region Events

        /// <summary>
        /// Occurs when [recieve cancel measurement event].
        /// </summary>
        event Action<string, string> RecieveCancelMeasurementEvent;

        #endregion

        #region Methods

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
        /// Sends the device job response.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="deviceJobResponse">The device job response.</param>
        void SendDeviceJobResponse(string fromGroupName, string toGroupName, DeviceJobResponse deviceJobResponse);

        /// <summary>
        /// Sends the measurement status.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="measurementStatus">The measurement status.</param>
        void SendMeasurementStatus(string fromGroupName, string toGroupName, MeasurementStatus measurementStatus);

        #endregion
    }
}
