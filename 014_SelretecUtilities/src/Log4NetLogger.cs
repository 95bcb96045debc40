/*
 * Declares a static logger with one Info and two Error overloads, whose bodies here perform no
 * work, and LogTable, the row type stored by table loggers such as MySqlTableLogger.
 */
using System;

namespace Selretec.Utilities
{
    public static class Log4NetLogger
    {
        static Log4NetLogger()
        {
        }

        public static void Info(string message)
        {
        }

        public static void Error(Exception exception)
        {
        }

        public static void Error(string message, Exception exception)
        {
        }
    }

    public class LogTable
    {
        public LogTable()
        {
            // Each new row gets a UTC creation time and a fresh GUID string as Id, so callers only
            // fill in the message and context fields.
            CreatedOn = DateTime.UtcNow; 
            Id = string.Format("{0}", Guid.NewGuid().ToString());
        }
        
        public string Id { get; set; }

        public string Message { get; set; }

        public DateTime CreatedOn { get; set; }

        public string Role { get; set; }

        public string RoleInstance { get; set; }

        public long EventTickCount { get; set; }

        public string DeploymentId { get; set; }

        public string Level { get; set; }

        public int Pid { get; set; }

        public int Tid { get; set; }
    }
}
