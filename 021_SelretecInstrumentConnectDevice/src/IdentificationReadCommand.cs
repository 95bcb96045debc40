/*
 * Describes the text identification command, which sends "IDR" followed by CR LF and expects a
 * comma-separated string reply. MakeCommand bundles the name, the data types, the command text and
 * the output layout into an InstrumentCommand. The layout maps each response field name to its
 * zero-based position in the reply, which is the form that ResponseDataParser's comma-splitting
 * path reads by index.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.ConnectDevice
{
    /// <summary>
    /// Class for Connected Instrument Command
    /// </summary>
    public class IdentificationReadCommand : ICommandFactory
    {
        /// <summary>
        /// Gets the Name of the Command
        /// </summary>
        public string Name
        {
            get { return "IdentificationRead"; }
        }

        public string CommandDataType
        {
            get { return "String"; }
        }

        public string ResponseDataType
        {
            get { return "String"; }
        }

        public object GetCommand()
        {
            string commandToReturn = "IDR\r\n";
            return commandToReturn;
        }

       
        public SendDataParameter GetInputFormat(Rest.DTO.Instrument instrumentContext)
        {
            // The command takes no input parameters, so InputParameters stays null.
            return null;
        }

        public ResponseDataParameter GetOutputFormat(Rest.DTO.Instrument instrumentContext)
        {
            // Keys are positions and values are field names. For example, a reply
            // "0,X,1.0,123,G,S" gives SerialNo "123" from position 3.
            Dictionary<string, string> responseData = new Dictionary<string, string>()
            {
                    {"0","ResponseCode"},{"1","ProductName"},{"2","ROMVersion"},{"3","SerialNo"}
                    ,{"4", "Geometry"},{"5", "ProductSpecification"}
            };
            var responseFormat = new ResponseDataParameter();
            responseFormat.ResponseFormat = new Dictionary<string, ResponseDataInfo>();
            ResponseDataInfo resInfo;
            foreach (var responseDataInfo in responseData)
            {
                resInfo = new ResponseDataInfo();
                resInfo.ResponseId = responseDataInfo.Value;
                resInfo.OrderRange = responseDataInfo.Key;
                // Each entry is keyed by field name, with OrderRange holding the position as a
                // string. The parser would also accept a range such as "2-4", but none is used
                // here.
                responseFormat.ResponseFormat.Add(resInfo.ResponseId, resInfo);
            }
            return responseFormat;
        }

        public InstrumentCommand MakeCommand(Rest.DTO.Instrument instrumentContext)
        {
            // OutputSplitter is null, so the parser splits the reply on commas only.
            return new InstrumentCommand
            {
                CommandId = this.Name,
                CommandDataType = this.CommandDataType,
                Command = this.GetCommand(),
                ResponseDataType = this.ResponseDataType,
                InputParameters = this.GetInputFormat(instrumentContext),
                OutputParameters = this.GetOutputFormat(instrumentContext),
                OutputSplitter = null
            };
        }

    }
}
