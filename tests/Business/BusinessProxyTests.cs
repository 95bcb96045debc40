/*
 * Runs DeviceHandlerBALProxy while no serial port is present. A com-list request is expected to
 * report an error with no connected ports, and the call should load the business and communication
 * core assemblies along the way. A DEVICE_CONNECT job on an absent port is expected to fail with a
 * communication-error status in its output.
 */
using System;
using System.Collections.Generic;
using Selretec.BusinessProxy;
using Selretec.Rest.DTO;
using Xunit;

namespace Tests.Business
{
    // In the serial collection: it expects no port, and the device tests link theirs meanwhile.
    [Collection("Serial port")]
    public class BusinessProxyTests
    {
        [Fact]
        public void ComListThroughBusinessAndCommunicationCoreReportsNoInstrumentWithoutPorts()
        {
            var comList = DeviceHandlerBALProxy.GetComList(new ComList(), new UserIdentity());

            Assert.Equal("Get InstrumentList Error!", comList.ErrorMessage);
            Assert.Null(comList.ConnectedComPorts);
            // Finding both assemblies loaded shows the proxy call went through those layers
            // instead of answering on its own.
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Selretec.BusinessCore");
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Selretec.CommunicationCore");
        }

        [Fact]
        public void ConnectJobOnAbsentPortFailsWithCommunicationErrorCode()
        {
            var job = new DeviceJob { FunctionalityName = "DEVICE_CONNECT", InputSettings = new Dictionary<string, object>() };
            var user = new UserIdentity { ComPort = "COM99", UserTenantContext = new TenantContext() };

            var response = DeviceHandlerBALProxy.ExecuteJob(job, user);

            // The double space is part of the expected message and is matched exactly.
            Assert.Equal("Com Port - COM99 is  not open", response.FailMessage);
            // IsType fails if the status object is missing or has another type, and it returns the
            // cast value for the next check.
            var status = Assert.IsType<ViewCommunicationStatus>(response.OutputValue["IDS_OBJ_VIEW_COMM_STATUS"]);
            Assert.Equal("IDS_MS_COM_ERR", status.CommunicationErrorCode);
        }
    }
}
