using Selretec.Rest.DTO;

namespace Selretec.IDeviceCommand
{
    /// <summary>
    /// Device driver of one instrument category: builds commands and decodes replies.
    /// </summary>
    public interface IDeviceCmd
    {
        InstrumentCommand GetCommand(Instrument instrument);
        ResponseDictionary GetFormatOutputResponse(ResponseFormatInput responseFormatInput);
        CommandCapability GetCommandCapability(CommandCapability commandCapability);
        InstrumentCommand FormatInputCommand(FormatInputCommand formatInputCommand);
        RemoteCommand GetRemoteCommand(RemoteCommand remoteCommand);
    }

    /// <summary>
    /// Post-processes the device replies of a functionality.
    /// </summary>
    public interface IFunctionalityProcess
    {
        FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting);
    }

    public interface IInstrumentCapability
    {
        DeviceCapability GetDeviceCapability(DeviceCapability deviceCapability);
    }

    /// <summary>
    /// One command that the connect driver can send to a device that is not yet identified.
    /// </summary>
    public interface ICommandFactory
    {
        string Name { get; }
        string CommandDataType { get; }
        string ResponseDataType { get; }
        object GetCommand();
        SendDataParameter GetInputFormat(Instrument instrumentContext);
        ResponseDataParameter GetOutputFormat(Instrument instrumentContext);
        InstrumentCommand MakeCommand(Instrument instrumentContext);
    }
}
