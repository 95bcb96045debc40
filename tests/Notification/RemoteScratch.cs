using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Selretec.SignalRClient;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Notification
{
    [Collection("Serial port")]
    public class RemoteScratch
    {
        private readonly ITestOutputHelper output;
        public RemoteScratch(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Scratch()
        {
            var hub = Process.Start(new ProcessStartInfo("bash", "-c 'exec python3 /tmp/hubcheck/hubdbg.py 18089 2>/tmp/hubcheck/remote.log'") { UseShellExecute = false, RedirectStandardOutput = true });
            hub.StandardOutput.ReadLine();
            string cwd = Directory.GetCurrentDirectory();
            var dev = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" LS-160 COM60 \"{1}\" 20240520", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstrumentStandIn.exe"), cwd)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            output.WriteLine(dev.StandardOutput.ReadLine());
            try
            {
                var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = "COM60" };
                DeviceHandlerBALProxy.GetComList(new ComList(), user);
                output.WriteLine("connect: " + DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "DEVICE_CONNECT", InputSettings = new Dictionary<string, object>() }, user).FailMessage);
                var got = new ConcurrentQueue<string>();
                var ui = new RemoteHubUIAdapter();
                ui.RecieveCommandEvent += (f, t, s) => got.Enqueue(DateTime.Now.ToString("HH:mm:ss.fff") + " " + f + " -> " + t + ": " + s.DeviceResponse);
                ui.Connect("UI-remote");
                for (int round = 1; round <= 2; round++)
                {
                    var rc = new RemoteCommand { IsRemoteEnable = true, IsRemoteAvailableForDevice = true, FromConnectionName = "UI-remote" };
                    var job = new DeviceJob { FunctionalityName = "READ_LATEST_DATA", InputSettings = new Dictionary<string, object> { { "IDS_OBJ_REMOTECOMMAND", rc } } };
                    File.AppendAllText("/tmp/hubcheck/remote.log", "---- job " + round + " start " + DateTime.Now.ToString("HH:mm:ss.fff") + "\n");
                    var r = DeviceHandlerBALProxy.ExecuteJob(job, user);
                    File.AppendAllText("/tmp/hubcheck/remote.log", "---- job " + round + " end " + DateTime.Now.ToString("HH:mm:ss.fff") + "\n");
                    output.WriteLine("job " + round + ": fail=" + r.FailMessage + " out=" + Newtonsoft.Json.JsonConvert.SerializeObject(r.OutputValue));
                    Thread.Sleep(1000);
                    output.WriteLine("press " + DateTime.Now.ToString("HH:mm:ss.fff"));
                    dev.StandardInput.WriteLine("BTN08");
                    dev.StandardInput.Flush();
                    for (int i = 0; i < 100 && got.Count < round; i++) Thread.Sleep(100);
                    foreach (var g in got) output.WriteLine("UI got " + g);
                }
                ui.Disconnect();
                DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "DEVICE_DISCONNECT", InputSettings = new Dictionary<string, object>() }, user);
            }
            finally
            {
                dev.Kill(); hub.Kill();
                File.Delete(Path.Combine(cwd, "COM60")); File.Delete(Path.Combine(cwd, "COM60.name"));
            }
        }
    }
}
