/*
 * Resolves a new capability service per call from ServiceLocator, sets the caller's identity on
 * it, then returns the device capability it reports.
 */
using Selretec.IInstrumentServiceContract;
using Selretec.Rest.DTO;

namespace Selretec.InstrumentProxy
{
    public class InstrumentCapabilityInsProxy
    {
        public static DeviceCapability GetCapability(DeviceCapability deviceCapability, UserIdentity user)
        {
            var serviceInstance = (IInstrumentCapabilityService)ServiceLocator.GetInstance(typeof(IInstrumentCapabilityService));
            serviceInstance.User = user;
            return serviceInstance.GetCapability(deviceCapability);
        }
    }
}
