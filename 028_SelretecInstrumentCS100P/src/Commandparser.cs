/*
 * Produces a ready-to-send command by looking up the instrument's command definition and then
 * encoding the caller's input values into its Command bytes.
 */
using Selretec.Rest.DTO;

namespace Selretec.Instrument.CS100P
{
    public static class CommandParser
    {
        public static InstrumentCommand GetCommand(Selretec.Rest.DTO.Instrument instrument)
        {
            InstrumentCommand instCmd = CommandCapabilityService.GetInstrumentCommand(instrument);
            instCmd = SendDataParser.FormatInputCommand(instrument, instCmd);
            return instCmd;
        }
    }
}
