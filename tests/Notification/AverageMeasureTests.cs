/*
 * Runs MEASURE_SAMPLE_AVERAGE device jobs against an InstrumentStandIn and a
 * NotificationHubStandIn, and checks what a MeasureHubUIAdapter in the UI group receives.
 * MeasureAverage frees any leftover port and connects the device. It subscribes the adapter so
 * that statuses and job responses land in the test's queues. It then runs the job, waits briefly
 * for relayed messages, and tears both connections down. The tests cover a three-reading average,
 * one reading with averaging off, and a cancel sent after the first completed reading.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Selretec.SignalRClient;
using Tests.Device;
using Xunit;

namespace Tests.Notification
{
    /// <summary>
    /// Average measurement (Selretec.BusinessWorkflow AverageIntervalMeasure) reports to the UI group through the
    /// notification hub stand-in, from an instrument stand-in connected as a device job would.
    /// </summary>
    [Collection("Serial port")]
    public class AverageMeasureTests
    {
        /// <summary>
        /// Hub callbacks arrive on other threads, hence concurrent queues; xUnit builds a new
        /// instance per test, so each test starts with both queues empty.
        /// </summary>
        private readonly ConcurrentQueue<MeasurementStatus> statuses = new ConcurrentQueue<MeasurementStatus>();
        private readonly ConcurrentQueue<DeviceJobResponse> responses = new ConcurrentQueue<DeviceJobResponse>();

        private DeviceJobResponse MeasureAverage(string port, string uiGroup, int count, Action<MeasureHubUIAdapter, MeasurementStatus> onStatus, bool averageEnabled = true)
        {
            var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = port };
            // A port that an earlier test left open would keep this one from opening.
            DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "SIMPLE_DEVICE_DISCONNECT", InputSettings = new Dictionary<string, object>() }, user);
            DeviceHandlerBALProxy.GetComList(new ComList(), user);
            var connect = new DeviceJob { FunctionalityName = "DEVICE_CONNECT", InputSettings = new Dictionary<string, object>() };
            Assert.Null(DeviceHandlerBALProxy.ExecuteJob(connect, user).FailMessage);

            var ui = new MeasureHubUIAdapter();
            ui.RecieveMeasurementStatusEvent += (from, to, status) =>
            {
                // The status is queued before onStatus runs, so a test's callback already finds it
                // in statuses.
                statuses.Enqueue(status);
                onStatus(ui, status);
            };
            ui.RecieveDeviceJobResponseEvent += (from, to, response) => responses.Enqueue(response);
            // The adapter joins the group before the job runs, so the first Started status is not
            // missed.
            ui.Connect(uiGroup);
            try
            {
                var setting = new MeasurementSetting { IsAverageEnabled = averageEnabled, AverageCount = count, FromConnectionName = uiGroup };
                var job = new DeviceJob
                {
                    FunctionalityName = "MEASURE_SAMPLE_AVERAGE",
                    InputSettings = new Dictionary<string, object> { { "IDS_OBJ_MEASUREMENT_SETTING", setting } }
                };
                DeviceJobResponse jobResponse = DeviceHandlerBALProxy.ExecuteJob(job, user);
                // The business side sends before it returns; the hub relays it a moment later.
                for (int i = 0; i < 50 && responses.IsEmpty && !statuses.Any(s => s.CurrentAverageStatus == "Cancelled"); i++)
                    Thread.Sleep(100);
                return jobResponse;
            }
            finally
            {
                // Runs even after a failed assertion, freeing the port for the next serial test.
                ui.Disconnect();
                DeviceHandlerBALProxy.ExecuteJob(new DeviceJob { FunctionalityName = "DEVICE_DISCONNECT", InputSettings = new Dictionary<string, object>() }, user);
            }
        }

        [Fact]
        public void UiGroupReceivesEachProgressAndTheAveragedReading()
        {
            using (new NotificationHubStandIn())
            using (new InstrumentStandIn("LS-160", "COM58", 20240518))
            {
                DeviceJobResponse jobResponse = MeasureAverage("COM58", "UI-average", 3, (ui, status) => { });

                Assert.Null(jobResponse.FailMessage);
                // Each of the three readings reports Started then Completed, in order, under its
                // own count.
                Assert.Equal(new[] { "1 Started", "1 Completed", "2 Started", "2 Completed", "3 Started", "3 Completed" },
                    statuses.Select(s => s.CurrentAverageCount + " " + s.CurrentAverageStatus));
                DeviceJobResponse response = Assert.Single(responses);
                Assert.Equal("MEASURE_SAMPLE_AVERAGE", response.FunctionalityName);
                // OutputValue holds the averaged reading as dynamic; ResponseCode and Y are cast
                // before comparing, and Y must fall within the instrument's 60–100 light.
                dynamic reading = response.OutputValue["IdsObjReturnValue"];
                Assert.Equal("OK  ", (string)reading.ResponseCode);
                Assert.InRange((double)reading.Y, 60, 100);
            }
        }

        [Fact]
        public void WithAveragingOffOneReadingCompletesTheJob()
        {
            using (new NotificationHubStandIn())
            using (new InstrumentStandIn("LS-160", "COM60", 20240516))
            {
                // With averaging off, a count of 0 still takes one reading and relays one
                // response.
                MeasureAverage("COM60", "UI-single", 0, (ui, status) => { }, false);

                Assert.Equal(new[] { "1 Started", "1 Completed" }, statuses.Select(s => s.CurrentAverageCount + " " + s.CurrentAverageStatus));
                Assert.Equal("MEASURE_SAMPLE_AVERAGE", Assert.Single(responses).FunctionalityName);
            }
        }

        [Fact]
        public void CancelFromTheUiStopsTheAverageEarly()
        {
            using (new NotificationHubStandIn())
            using (new InstrumentStandIn("LS-160", "COM59", 20240519))
            {
                MeasureAverage("COM59", "UI-cancel", 20, (ui, status) =>
                {
                    // Cancels after the first completed reading, on another task so that the
                    // status handler returns first.
                    if (status.CurrentAverageStatus == "Completed" && status.CompletedAverageCount == 1)
                        Task.Run(() => ui.CancelMeasure("UI-cancel", "AverageCalc|UI-cancel"));
                });

                Assert.Equal("Cancelled", statuses.Last().CurrentAverageStatus);
                // Up to five readings may complete before the cancel lands; after it the last
                // status is Cancelled and no job response is relayed.
                Assert.InRange(statuses.Count(s => s.CurrentAverageStatus == "Completed"), 1, 5);
                Assert.Empty(responses);
            }
        }
    }
}
