/*
 * Maps an instrument's command code to a builder. The constructor registers the two known command
 * factories, and GetCommand takes the first factory whose Name equals the code and has it build
 * the command.
 */
using System.Collections.Generic;
using System.Linq;
using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.ConnectDevice
{
    public class CommandParser
    {
        public CommandParser()
        {
            availableCommands.Add(new IdentificationReadCommand());
            availableCommands.Add(new InigCommand());
        }

        private readonly List<ICommandFactory> availableCommands = new List<ICommandFactory>();

        public InstrumentCommand GetCommand(Rest.DTO.Instrument instrument)
        {
            // Matching is exact and case-sensitive. An unknown code such as "inig" makes First()
            // throw InvalidOperationException.
            var commdFact = availableCommands.Where(lst => lst.Name == instrument.CommandCode).First();
            var command = commdFact.MakeCommand(instrument);
            return command;
        }
    }
}
