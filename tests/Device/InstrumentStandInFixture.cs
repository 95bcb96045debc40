using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.Device
{
    /// <summary>
    /// Runs the instrument stand-in (stubs/InstrumentStandIn) on a port in the working folder, where
    /// SerialPort and the System.Management stand-in look for ports, and removes it afterwards.
    /// The serial tests run alone so that no other test sees the port.
    /// </summary>
    [CollectionDefinition("Serial port", DisableParallelization = true)]
    public class SerialPortCollection
    {
    }

    internal sealed class InstrumentStandIn : IDisposable
    {
        private readonly Process process;
        private readonly string link;
        private readonly List<string> output = new List<string>();

        public InstrumentStandIn(string product, string port, uint serial)
        {
            link = Path.Combine(Directory.GetCurrentDirectory(), port);
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2} \"{3}\" {4}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstrumentStandIn.exe"), product, port, Directory.GetCurrentDirectory(), serial))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) =>
            {
                lock (output)
                {
                    output.Add(e.Data);
                    Monitor.PulseAll(output);
                }
            };
            process.BeginOutputReadLine();
            // The stand-in prints one line once the port is linked, then one for each exchange.
            lock (output)
            {
                if (output.Count == 0 && !Monitor.Wait(output, 30000))
                {
                    process.Kill();
                    throw new InvalidOperationException("the instrument stand-in did not start");
                }
            }
        }

        public string LastLine(string prefix)
        {
            lock (output)
                return output.FindLast(l => l != null && l.StartsWith(prefix));
        }

        /// <summary>
        /// Presses a button: the stand-in reports it on the port as a line (e.g. BTN08).
        /// </summary>
        public void Press(string button)
        {
            process.StandardInput.WriteLine(button);
            process.StandardInput.Flush();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(link);
            File.Delete(link + ".name");
        }
    }
}
