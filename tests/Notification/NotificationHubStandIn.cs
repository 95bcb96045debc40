using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests.Notification
{
    /// <summary>
    /// Runs the notification hub stand-in (stubs/NotificationHub) on the port that the tests' app
    /// setting NotificationServiceURL names, and stops it afterwards.
    /// </summary>
    internal sealed class NotificationHubStandIn : IDisposable
    {
        private Process process;

        public NotificationHubStandIn()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "NotificationHub", "notification_hub.py");
            var start = new ProcessStartInfo("python3", "\"" + script + "\" 18089")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // The stand-in prints one line once it listens; it exits at once while another test run
            // on this machine holds the port, so it is started again until that run has finished.
            for (int i = 0; ; i++)
            {
                process = Process.Start(start);
                if (process.StandardOutput.ReadLine() != null || i == 120)
                    break;
                Thread.Sleep(1000);
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
