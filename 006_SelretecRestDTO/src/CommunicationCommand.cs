/*
 * Defines the message shapes for sending commands to a device and getting results back.
 * CommunicationCommand is posted or put to /CommunicationCommand, and its typed reply has the same
 * shape. InstrumentCommand adds the input and output format parameters. ResponseDictionary gathers
 * results. Command and DeviceResponse are typed object, so the string fields beside them name
 * their data types. Both command types hold a PostCommands list of their own type, so commands can
 * nest into a tree.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/CommunicationCommand", "POST,PUT")]
    [Api("GET or Post a Communication command.")]
    public class CommunicationCommand: IReturn<CommunicationCommand>
    {
        public string CommandId { get; set; }
        public string CommandDataType { get; set; }
        public object Command { get; set; }
        public string ResponseDataType { get; set; }
        public object DeviceResponse { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Nested commands of the same shape. It is null unless a caller sets it.
        /// </summary>
        public List<CommunicationCommand> PostCommands { get; set; }
    }

    public class InstrumentCommand
    {
        public string CommandId { get; set; }
        public object Command { get; set; }
        public string CommandDataType { get; set; }
        public string ResponseDataType { get; set; }
        public string ErrorMessage { get; set; }
        public string OutputSplitter { get; set; }
        public SendDataParameter InputParameters { get; set; }
        public ResponseDataParameter OutputParameters { get; set; }
        public List<InstrumentCommand> PostCommands { get; set; }
    }

    public class ResponseDictionary
    {
        public ResponseDictionary()
        {
            // Creating the dictionary here lets callers add entries without a null check. A
            // ConcurrentDictionary allows several threads to add to it at once.
            Response = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
        }
        public string CommandId { get; set; }
        public object Command { get; set; }
        public object DeviceResponse { get; set; }
        public string CommandDataType { get; set; }
        public string ResponseDataType { get; set; }
        public string ErrorMessage { get; set; }

        public System.Collections.Concurrent.ConcurrentDictionary<string, object> Response { get; set; }
    }
}
