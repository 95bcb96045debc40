/*
 * Host-side service contracts that reuse the DTOs of the device interfaces. IInstrumentService has
 * four of IDeviceCmd's methods, all but FormatInputCommand, and IInstrumentCapabilityService
 * matches IInstrumentCapability under another method name. IInstrumentService,
 * IInstrumentCapabilityService and IVersionProvisionService each carry a settable UserIdentity
 * User; IFunctionalityProcessService has none.
 */
using Selretec.Rest.DTO;

namespace Selretec.IInstrumentServiceContract
{
    public interface IInstrumentService
    {
        UserIdentity User { get; set; }
        InstrumentCommand GetCommand(Instrument instrument);
        ResponseDictionary GetFormatOutputResponse(ResponseFormatInput responseFormatInput);
        CommandCapability GetCommandCapability(CommandCapability commandCapability);
        RemoteCommand GetRemoteCommand(RemoteCommand remoteCommand);
    }

    public interface IInstrumentCapabilityService
    {
        UserIdentity User { get; set; }
        DeviceCapability GetCapability(DeviceCapability deviceCapability);
    }

    public interface IFunctionalityProcessService
    {
        FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting);
    }

    public interface IVersionProvisionService
    {
        UserIdentity User { get; set; }
        bool Execute(VersionProvision versionProvision);
    }
}
