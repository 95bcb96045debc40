namespace CalAppPlatform
{
    /// <summary>
    /// API for calibration plugins to log API activity in CalMAN logs
    /// </summary>
    public interface ICalLoggingSettablePath
    {
        /// <summary>
        /// Call to set log path location to log to CalMAN.log 
        /// </summary>
        /// <param name="logPath"></param>
        void SetLogPath(string logPath);
    }
}
