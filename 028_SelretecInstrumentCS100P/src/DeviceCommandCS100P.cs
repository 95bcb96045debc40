/*
 * Exposes CS100P command handling through the IDeviceCmd interface by delegating to
 * CommandCapabilityService, SendDataParser and ResponseDataParser.
 */
using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.CS100P
{
    public class DeviceCommandCS100P : IDeviceCmd
    {
        /// <summary>
        /// Get Command based on code.
        /// </summary>
        /// <param name="instrument"></param>
        public Selretec.Rest.DTO.InstrumentCommand GetCommand(Selretec.Rest.DTO.Instrument instrument)
        {
            // The lookup must come first because encoding needs the command's InputParameters
            // layout; a command with no InputParameters is returned without encoding.
            InstrumentCommand instCmd = CommandCapabilityService.GetInstrumentCommand(instrument);
            instCmd = SendDataParser.FormatInputCommand(instrument, instCmd);
            return instCmd;
        }

        /// <summary>
        /// Get response based on commandId.
        /// </summary>
        /// <param name="responseFormatInput"></param>
        public ResponseDictionary GetFormatOutputResponse(ResponseFormatInput responseFormatInput)
        {
            // The raw device reply is decoded into named values. A set ErrorMessage, a missing
            // response layout or a malformed buffer surfaces as ArgumentException.
            ResponseDictionary responseDictionary = ResponseDataParser.FormatOutputResponse(responseFormatInput);
            return responseDictionary;
        }
        /// <summary>
        /// GetCommandCapability
        /// </summary>
        /// <param name="commandCapability"></param>
        public CommandCapability GetCommandCapability(CommandCapability commandCapability)
        {
            // The returned object is the same one passed in, with AllCommand filled from the cache
            // or from a fresh IDMap load.
            commandCapability = CommandCapabilityService.GetCommandCapability(commandCapability);
            return commandCapability;
        }

        /// <summary>
        /// FormatInputCommand
        /// </summary>
        /// <param name="formatInputCommand"></param>
        public InstrumentCommand FormatInputCommand(FormatInputCommand formatInputCommand)
        {
            // Encodes a command that is already resolved, so the capability lookup is skipped.
            InstrumentCommand instCmd = SendDataParser.FormatInputCommand(formatInputCommand.instrument, formatInputCommand.InstrumentCmd);
            return instCmd;
        }

        /// <summary>
        /// Get Remote Command
        /// </summary>
        /// <param name="remoteCommand"></param>
        public RemoteCommand GetRemoteCommand(RemoteCommand remoteCommand)
        {
            return null;
        }
    }
}
