namespace Selretec.Constants
{
    /// <summary>
    /// CommandParamConstant
    /// </summary>
    public static class CommandParamConstant
    {
        /// <summary>
        /// The year
        /// </summary>
        public const string Year = "Year";
        /// <summary>
        /// The Month
        /// </summary>
        public const string Month = "Month";
        /// <summary>
        /// The day
        /// </summary>
        public const string Day = "Day";
        /// <summary>
        /// The hour
        /// </summary>
        public const string Hour = "Hour";
        /// <summary>
        /// The minute
        /// </summary>
        public const string Minute = "Minute";
        /// <summary>
        /// the measurement time.
        /// </summary>
        public const string MeasurementTime = "MeasurementTime";
        /// <summary>
        /// The continuous measurement.
        /// </summary>
        public const string ContinuousMeasurement = "ContinuousMeasurement";
        /// <summary>
        /// The measurement mode.
        /// </summary>
        public const string MeasurementMode = "MeasurementMode";
        /// <summary>
        /// The range control.
        /// </summary>
        public const string RangeControl = "RangeControl";
        /// <summary>
        /// RangeX
        /// </summary>
        public const string RangeX = "RangeX";
        /// <summary>
        /// RangeY
        /// </summary>
        public const string RangeY = "RangeY";
        /// <summary>
        /// RangeZ
        /// </summary>
        public const string RangeZ = "RangeZ";
        /// <summary>
        /// The measurement control
        /// </summary>
        public const string MeasurementControl = "MeasurementControl";
        /// <summary>
        /// The measurement state
        /// </summary>
        public const string MeasurementState = "MeasurementState";
        /// <summary>
        /// The color system
        /// </summary>
        public const string ColorSystem = "ColorSystem";
        /// <summary>
        /// the color value.
        /// </summary>
        public const string ColorValue = "ColorValue";
        /// <summary>
        /// The device receive buffer limit
        /// </summary>
        public const string DeviceReceiveBufferLimit = "DeviceReceiveBufferLimit";
        /// <summary>
        /// The device packet buffer limit
        /// </summary>
        public const string DevicePacketBufferLimit = "DevicePacketBufferLimit";
        /// <summary>
        /// The maximum response time
        /// </summary>
        public const string MaxResponseTime = "MaxResponseTime";
    }
}
