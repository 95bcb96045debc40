namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;

    #endregion

    /// <summary>
    /// Interface IRecieveMeasureHub
    /// </summary>
    public interface IRecieveMeasureHub
    {
        /// <summary>
        /// Recieves the cancel measurement.
        /// </summary>
        void RecieveCancelMeasurement(string fromGroupName, string toGroupName);

        /// <summary>
        /// Recieves the heartbeat.
        /// </summary>
        void RecieveHeartbeat();

        /// <summary>
        /// Recieves the device job response.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="deviceJobResponse">The device job response.</param>
        void RecieveDeviceJobResponse(string fromGroupName, string toGroupName, DeviceJobResponse deviceJobResponse);

        /// <summary>
        /// Recieves the measurement status.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="measurementStatus">The measurement status.</param>
        void RecieveMeasurementStatus(string fromGroupName, string toGroupName, MeasurementStatus measurementStatus);
    }
}
