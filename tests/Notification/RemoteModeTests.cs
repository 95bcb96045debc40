using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Selretec.SignalRClient;
using Tests.Device;
using Xunit;

namespace Tests.Notification
{
    /// <summary>
    /// Remote mode around device jobs (Selretec.BusinessWorkflow / Selretec.CommunicationCore RemoteService): after a job that carries a remote
    /// command the instrument's button reaches the UI group of RemoteHub, and the next such job
    /// gets the port back from the button poll.
    /// </summary>
    [Collection("Serial port")]
    public class RemoteModeTests
    {
        [Fact]
        public void ButtonAfterARemoteJobReachesTheUiAndTheNextJobStillRuns()
        {
            using (new NotificationHubStandIn())
            using (var instrument = new InstrumentStandIn("LS-160", "COM61", 20240521))
            {
                var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = "COM61" };
                // A port that an earlier test left open would keep this one from opening.
                DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "SIMPLE_DEVICE_DISCONNECT", InputSettings = new Dictionary<string, object>() }, user);
                DeviceHandlerBALProxy.GetComList(new ComList(), user);
                Assert.Null(DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "DEVICE_CONNECT", InputSettings = new Dictionary<string, object>() }, user).FailMessage);

                var received = new ConcurrentQueue<string>();
                var ui = new RemoteHubUIAdapter();
                ui.RecieveCommandEvent += (from, to, status) => received.Enqueue(from + " " + status.DeviceResponse);
                ui.Connect("UI-remote");
                try
                {
                    for (int job = 1; job <= 2; job++)
                    {
                        var remote = new RemoteCommand { IsRemoteEnable = true, IsRemoteAvailableForDevice = true, FromConnectionName = "UI-remote" };
                        var status = new DeviceJob
                        {
                            FunctionalityName = "POLLING_MEASUREMENT_STATUS",
                            InputSettings = new Dictionary<string, object> { { "IDS_OBJ_REMOTECOMMAND", remote } }
                        };
                        // The second job starts while the first one's poll waits on the port.
                        Assert.Null(DeviceHandlerBALProxy.ExecuteJob(status, user).FailMessage);
                    }

                    Thread.Sleep(500);
                    instrument.Press("BTN08");
                    for (int i = 0; i < 100 && received.IsEmpty; i++)
                        Thread.Sleep(100);
                    Assert.Equal(new[] { "Remote|UI-remote BTN08" }, received);
                }
                finally
                {
                    ui.Disconnect();
                    DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "DEVICE_DISCONNECT", InputSettings = new Dictionary<string, object>() }, user);
                }
            }
        }
    }
}
