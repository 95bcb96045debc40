/*
 * Drives InstrumentCapabilityInsProxy for two instrument codes. For CS100P it checks the
 * capability dictionary's measure mode, bank, 400–700 wavelength range and observer list. It also
 * checks that Selretec.InstrumentCore and the CS100P driver assembly were loaded. For an unknown
 * code it expects an ArgumentException reading Invalid InstrumentCode.
 */
using System;
using System.Collections.Generic;
using Selretec.InstrumentProxy;
using Selretec.Rest.DTO;
using Xunit;

namespace Tests.Instrument
{
    public class InstrumentCapabilityTests
    {
        [Fact]
        public void CapabilityProxyLoadsInstrumentCoreAndCS100PDriverFromBin()
        {
            // Only InstrumentId is set; the UserIdentity passed is empty.
            var capability = InstrumentCapabilityInsProxy.GetCapability(new DeviceCapability { InstrumentId = "CS100P" }, new UserIdentity());

            Assert.Equal("IDS_MODE_RAD", capability.Capability["IDS_CAP_MEASUREMODE"]);
            Assert.Equal("IDS_BANK_SINGLE", capability.Capability["IDS_CAP_BANKID"]);
            Assert.Equal(400, capability.Capability["IDS_CAP_STARTWAVELENGTH"]);
            Assert.Equal(700, capability.Capability["IDS_CAP_ENDWAVELENGTH"]);
            Assert.Equal(new List<string> { "IDS_OBS_02", "IDS_OBS_10" }, capability.Capability["IDS_CAP_OBSERVER"]);
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Selretec.InstrumentCore");
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Selretec.Instrument.CS100P");
        }

        [Fact]
        public void UnknownInstrumentCodeIsRefusedByTheDriverLocator()
        {
            var ex = Assert.Throws<ArgumentException>(() => InstrumentCapabilityInsProxy.GetCapability(new DeviceCapability { InstrumentId = "XX-999" }, new UserIdentity()));

            Assert.Equal("Invalid InstrumentCode", ex.Message);
        }
    }
}
