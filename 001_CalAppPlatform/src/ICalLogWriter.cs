namespace CalAppPlatform
{
    /// <summary>
    /// API for calibration plugins to log API activity in CalMAN logs
    /// </summary>
    public interface ICalLogWriter
    {
        /// <summary>
        /// Defines the amount of logging ot log
        /// </summary>
        int LogLevel { get; set; }

        /// <summary>
        /// Call to have message log messages to CalMAN.log 
        /// </summary>
        /// <param name="device"></param>
        /// <param name="message"></param>
        void WriteLog(string device, string message);

        /// <summary>
        /// Call to have message log error messages to CalMAN.log 
        /// </summary>
        /// <param name="device"></param>
        /// <param name="message"></param>
        void WriteLogError(string device, string message);
    }
}
