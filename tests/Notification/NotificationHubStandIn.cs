using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Notification
{
    /// <summary>
    /// Runs the notification hub stand-in (stubs/NotificationHub) on the port that the tests' app
    /// setting NotificationServiceURL names, and stops it afterwards.
    /// </summary>
    internal sealed class NotificationHubStandIn : IDisposable
    {
        private readonly Process process;

        public NotificationHubStandIn()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "NotificationHub", "notification_hub.py");
            var start = new ProcessStartInfo("python3", "\"" + script + "\" 18089")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            // The stand-in prints one line once it listens.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
