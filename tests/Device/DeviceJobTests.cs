using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
        /// <summary>
        /// Input settings default to an empty dictionary. The cast throws if the payload under
        /// "IdsObjReturnValue" is not a dictionary.
        /// </summary>
        private static Dictionary<string, object> Run(string functionalityName, UserIdentity user, Dictionary<string, object> inputSettings = null)
        {
            var job = new DeviceJob { FunctionalityName = functionalityName, InputSettings = inputSettings ?? new Dictionary<string, object>() };
            DeviceJobResponse response = DeviceHandlerBALProxy.ExecuteJob(job, user);
            Assert.True(string.IsNullOrEmpty(response.FailMessage), response.FailMessage);
            return (Dictionary<string, object>)response.OutputValue["IdsObjReturnValue"];
        }

        [Fact]
        public void ConnectMeasureAndReadLatestDataFromTheInstrumentOnItsComPort()
        {
            using (var instrument = new InstrumentStandIn("LS-160", "COM57", 20240517))
            {
                var user = new UserIdentity { UserId = "test", TenantId = "test", ComPort = "COM57" };

                ComList comList = DeviceHandlerBALProxy.GetComList(new ComList(), user);
                Assert.Contains(comList.ConnectedComPorts, c => c.ComPort == "COM57" && c.ComInstrumentType == "New");

                Assert.Equal("LS-160(20240517)", Run("GET_DEVICE_LIST", user)["COM57"]);

                // The response code is four characters wide, "OK" padded with two spaces. A
                // successful connect also fills InstrumentId on the user object.
                Assert.Equal("OK  ", Run("DEVICE_CONNECT", user)["ResponseCode"]);
                Assert.Equal("LS-160", user.InstrumentId);

                Run("MEASURE", user);
                // Right after MEASURE the state must be "1". The loop then polls every 100 ms
                // until it changes, with no upper limit on the wait.
                Dictionary<string, object> status = Run("POLLING_MEASUREMENT_STATUS", user);
                Assert.Equal("1", status["MeasurementState"].ToString());
                do
                {
                    Thread.Sleep(100);
                    status = Run("POLLING_MEASUREMENT_STATUS", user);
                }
                while (status["MeasurementState"].ToString() == "1");
                Assert.Equal("1", status["IsUploadedLatestMeasurementData"].ToString());

                // LS-160 reports luminance (colour space 5).
                Dictionary<string, object> latest = Run("READ_LATEST_DATA", user, new Dictionary<string, object> { { "ColorSpace", 5 } });
                Assert.Equal("OK  ", latest["ResponseCode"]);
                Assert.Equal(instrument.LastLine("measured "), string.Format(CultureInfo.InvariantCulture,
                    "measured X={0:R} Y={1:R} Z={2:R}", latest["X"], latest["Y"], latest["Z"]));
                Assert.Equal(DateTime.Now.Year, (int)latest["MeasurementData_Year"]);
            }
        }

        [Fact]
        public void ComPortListHoldsEveryComDevice()
        {
            using (new InstrumentStandIn("LS-160", "COM58", 20240518))
            using (new InstrumentStandIn("CS-150", "COM59", 15000059))
            {
                var ports = Selretec.CommunicationCore.Communication.GetInstance.GetComPortList();
                Assert.Contains("COM58", ports);
                Assert.Contains("COM59", ports);
            }
        }
    }
}
