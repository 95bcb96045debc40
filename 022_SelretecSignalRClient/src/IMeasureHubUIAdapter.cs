namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;
    using System;

    #endregion

    /// <summary>
    /// Interface IMeasureHubUIAdapter
    /// </summary>
    public interface IMeasureHubUIAdapter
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
        /// Cancels the measure.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        void CancelMeasure(string fromGroupName, string toGroupName);

        /// <summary>
        /// Occurs when [recieve measurement status event].
        /// </summary>
        event Action<string, string, MeasurementStatus> RecieveMeasurementStatusEvent;

        /// <summary>
        /// Occurs when [recieve device job response event].
        /// </summary>
        event Action<string, string, DeviceJobResponse> RecieveDeviceJobResponseEvent;
    }
}
