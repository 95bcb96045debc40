using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Xunit;

namespace Tests.Device
{
    [Collection("Serial port")]
    public class DeviceJobTests
    {
        private static Dictionary<string, object> Run(string functionalityName, UserIdentity user)
        {
            var job = new DeviceJob { FunctionalityName = functionalityName, InputSettings = new Dictionary<string, object>() };
            DeviceJobResponse response = DeviceHandlerBALProxy.ExecuteJob(job, user);
            Assert.True(string.IsNullOrEmpty(response.FailMessage), response.FailMessage);
            return (Dictionary<string, object>)response.OutputValue["IdsObjReturnValue"];
        }

        [Fact]
        public void ConnectMeasureAndReadLatestDataFromTheInstrumentOnItsComPort()
        {
            using (new InstrumentStandIn("LS-160", "COM57", 20240517))
            {
                var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = "COM57" };

                ComList comList = DeviceHandlerBALProxy.GetComList(new ComList(), user);
                Assert.Contains(comList.ConnectedComPorts, c => c.ComPort == "COM57" && c.ComInstrumentType == "New");

                Assert.Equal("LS-160(20240517)", Run("GET_DEVICE_LIST", user)["COM57"]);

                Assert.Equal("OK  ", Run("DEVICE_CONNECT", user)["ResponseCode"]);
                Assert.Equal("LS-160", user.InstrumentId);

                Run("MEASURE", user);
                Dictionary<string, object> status = Run("POLLING_MEASUREMENT_STATUS", user);
                Assert.Equal("1", status["MeasurementState"].ToString());
                do
                {
                    Thread.Sleep(100);
                    status = Run("POLLING_MEASUREMENT_STATUS", user);
                }
                while (status["MeasurementState"].ToString() == "1");
                Assert.Equal("1", status["IsUploadedLatestMeasurementData"].ToString());

                Dictionary<string, object> latest = Run("READ_LATEST_DATA", user);
                Assert.Equal("OK  ", latest["ResponseCode"]);
                double x = (double)latest["X"], y = (double)latest["Y"], z = (double)latest["Z"];
                Assert.InRange(y, 60, 100);
                Assert.InRange(x / (x + y + z), 0.30, 0.33);
                Assert.Equal(DateTime.Now.Year, (int)latest["MeasurementData_Year"]);
            }
        }
    }
}
