namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;

    #endregion

    /// <summary>
    /// Interface ISendMeasureHub
    /// </summary>
    public interface ISendMeasureHub
    {
        /// <summary>
        /// Sends the cancel measurement.
        /// </summary>
        void SendCancelMeasurement(string fromGroupName, string toGroupName);

        /// <summary>
        /// Sends the heart beat.
        /// </summary>
        void SendHeartBeat();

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
    }
}
