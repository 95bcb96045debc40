/*
 * Implements the device command interface by handing work to other classes. GetCommand builds a
 * new CommandParser and asks it for the command that matches the instrument's code.
 * GetFormatOutputResponse passes the device's reply to ResponseDataParser, which turns it into a
 * response dictionary.
 */
using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.ConnectDevice
{
    /// <summary>
    /// Class for Connected Instrument Command
    /// </summary>
    public class ConnectCommand : IDeviceCmd
    {
        /// <summary>
        /// To Set command Parameter
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public InstrumentCommand GetCommand(Rest.DTO.Instrument instrument)
        {
            // A fresh parser is built on every call and registers both factories again, so no
            // state carries over between calls.
            var cmdParser = new CommandParser();
            var instCommand = cmdParser.GetCommand(instrument);
            return instCommand;
        }

        /// <summary>
        /// To Format Output Response
        /// </summary>
        /// <param name="responseFormatInput"></param>
        /// <returns></returns>
        public ResponseDictionary GetFormatOutputResponse(ResponseFormatInput responseFormatInput)
        {
            // Throws ArgumentException when the command has no output layout or the communication
            // carried an error message. Returns null when the instrument type is neither "Unknown"
            // nor "New".
            ResponseDictionary responseDucMask = ResponseDataParser.FormatOutputResponse(responseFormatInput);
            return responseDucMask;
        }

        public CommandCapability GetCommandCapability(CommandCapability commandCapability)
        {
            return null;
        }

        public InstrumentCommand FormatInputCommand(FormatInputCommand formatInputCommand)
        {
            return null;
        }

        public RemoteCommand GetRemoteCommand(RemoteCommand remoteCommand)
        {
            return null;
        }
    }
}
