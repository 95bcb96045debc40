/*
 * Routes a functionality request by name. Only "GET_DEVICE_LIST" is handled, by a new
 * GetDeviceListProcessFlow whose result is returned.
 */
using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.ConnectDevice
{
    public class FunctionalityProcess : IFunctionalityProcess
    {
        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            var returnResult = new FunctionalitySetting();
            switch (functionalitySetting.FunctionalityName)
            {
                case "GET_DEVICE_LIST":
                    returnResult = new GetDeviceListProcessFlow().ExceuteProcess(functionalitySetting);
                    break;

                default:
                    // Any other name, compared case-sensitively, returns null rather than the
                    // empty setting created above.
                    return null;
            }
            return returnResult;
        }
    }
}
