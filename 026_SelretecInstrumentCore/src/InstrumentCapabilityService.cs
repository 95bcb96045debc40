/*
 * Looks up the instrument-specific IInstrumentCapability implementation by the request's
 * instrument id and returns that implementation's capability answer for the same request; the User
 * property is not read here.
 */
namespace Selretec.InstrumentCore
{
    using Selretec.IDeviceCommand;
    using Selretec.IInstrumentServiceContract;
    using Selretec.Rest.DTO;

    public class InstrumentCapabilityService : IInstrumentCapabilityService
    {
        public UserIdentity User { get; set; }

        public DeviceCapability GetCapability(DeviceCapability deviceCapability)
        {
            // The null context is passed through, and ServiceLocator's container loading picks the
            // assembly from the instrument id alone without reading it.
            TenantContext tenantContext = null;
            IInstrumentCapability instrumentCapability = (IInstrumentCapability)ServiceLocator.GetInstrumentInstance(deviceCapability.InstrumentId, tenantContext, typeof(IInstrumentCapability));
            DeviceCapability result = instrumentCapability.GetDeviceCapability(deviceCapability);
            return result;
        }
    }
}
