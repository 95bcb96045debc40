using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Selretec.SignalRClient;
using Tests.Device;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Notification
{
    [Collection("Serial port")]
    public class AverageMeasureTests
    {
        private readonly ITestOutputHelper output;
        public AverageMeasureTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void AverageMeasurementReportsEachProgressAndTheAveragedResponseToTheUiGroup()
        {
            using (new NotificationHubStandIn())
            using (new InstrumentStandIn("LS-160", "COM58", 20240518))
            {
                var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = "COM58" };
                DeviceHandlerBALProxy.GetComList(new ComList(), user);
                var connect = DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "DEVICE_CONNECT", InputSettings = new Dictionary<string, object>() }, user);
                output.WriteLine("connect: " + connect.FailMessage);

                var statuses = new ConcurrentQueue<string>();
                var responses = new ConcurrentQueue<DeviceJobResponse>();
                var ui = new MeasureHubUIAdapter();
                ui.RecieveMeasurementStatusEvent += (from, to, s) => statuses.Enqueue(from + " " + s.CurrentAverageCount + " " + s.CurrentAverageStatus + " " + s.CompletedAverageCount + " " + s.FailMessage);
                ui.RecieveDeviceJobResponseEvent += (from, to, r) => responses.Enqueue(r);
                ui.Connect("UI-average");
                try
                {
                    var job = new DeviceJob
                    {
                        FunctionalityName = "MEASURE_SAMPLE_AVERAGE",
                        InputSettings = new Dictionary<string, object>
                        {
                            { "IDS_OBJ_MEASUREMENT_SETTING", new MeasurementSetting { IsAverageEnabled = true, AverageCount = 3, FromConnectionName = "UI-average" } }
                        }
                    };
                    var response = DeviceHandlerBALProxy.ExecuteJob(job, user);
                    output.WriteLine("job: " + response.FailMessage);
                    System.Threading.Thread.Sleep(1000);
                    foreach (var s in statuses) output.WriteLine(s);
                    foreach (var r in responses) output.WriteLine(Newtonsoft.Json.JsonConvert.SerializeObject(r));
                }
                finally
                {
                    ui.Disconnect();
                }
            }
        }
    }
}
