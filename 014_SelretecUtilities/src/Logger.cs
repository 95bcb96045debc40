/*
 * Static logging entry points. The static constructor reads DALServiceMode, so the first use of
 * Logger also runs SelretecConfiguration's static setup.
 */
using System;

namespace Selretec.Utilities
{
    public static class Logger
    {
        static Logger()
        {
            ConfigurationHelper.DALServiceMode().Equals("DEMO");
        }
        public static void Info(string message)
        {
           
        }

        public static void Error(string message)
        {
          
        }

        public static void Error(Exception exception)
        {
        }

        public static void Error(string message, Exception exception)
        {
        }
    }
}
