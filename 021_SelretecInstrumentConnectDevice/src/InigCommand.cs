/*
 * Describes the binary INIG command and the layout of its reply. GetCommand uses ByteHelper to
 * build the request bytes from the tag "INIG" and a 32-bit zero. GetOutputFormat describes the
 * reply: two header entries, and one output block keyed "0" that lists five typed fields in order.
 * MakeCommand gathers these into an InstrumentCommand. ResponseDataParser's byte-offset path reads
 * the reply header itself, then uses each block id found in the reply to look up the block's
 * layout here.
 */
using System.Collections.Generic;

using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.Instrument.ConnectDevice
{
    /// <summary>
    /// Class for Connected Instrument Command
    /// </summary>
    public class InigCommand : ICommandFactory
    {
        /// <summary>
        /// Gets the Name of the Command
        /// </summary>
        public string Name
        {
            get { return "INIG"; }
        }

        public string CommandDataType
        {
            get { return "Byte[]"; }
        }

        public string ResponseDataType
        {
            get { return "Byte[]"; }
        }

        public object GetCommand()
        {
            // The request pairs a four-character tag with a 32-bit value. This matches the shape
            // the parser expects at the start of a reply: a 4-byte tag followed by a 4-byte
            // length.
            var sendDataBuffer = ByteHelper.ConvertToByteArray(new List<byte[]> {
                                      ByteHelper.StringToByte("INIG"),
                                      ByteHelper.UInt32ToByte(0)
                                  });
            return sendDataBuffer;
        }

        public SendDataParameter GetInputFormat(Rest.DTO.Instrument instrumentContext)
        {
            // No input parameters.
            return null;
        }

        public ResponseDataParameter GetOutputFormat(Rest.DTO.Instrument instrumentContext)
        {
            var responseDataParam = new ResponseDataParameter();
            responseDataParam.ResponseFormat = new Dictionary<string, ResponseDataInfo>();
            ResponseDataInfo responseDataInfo = new ResponseDataInfo();
            responseDataInfo.DataCommandTypeInfo = new Dictionary<int, CommandTypeInfo>();
            CommandTypeInfo cmdTypeInfo = null;

            //Set response for response code
            responseDataInfo.ResponseId = "ResponseCode";
            // The ResponseCode and DeviceStatus entries describe the reply header. The byte-offset
            // parser reads those header fields at fixed offsets and only looks up entries by block
            // id, so it never reads these two entries.
            responseDataInfo.TotalLength = 1;
            responseDataInfo.NoOfData = 1;
            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.DataLength = 1;
            cmdTypeInfo.DataType = "Int32";
            cmdTypeInfo.DataMin = 0;
            cmdTypeInfo.DataMax = 99999999;
            // The DataCommandTypeInfo key is the field's position. The parser reads keys 0 through
            // NoOfData-1, so keys must run consecutively from 0.
            responseDataInfo.DataCommandTypeInfo.Add(0, cmdTypeInfo);
            responseDataParam.ResponseFormat.Add(responseDataInfo.ResponseId, responseDataInfo);
            //Set response DeviceStatus
            responseDataInfo = new ResponseDataInfo();
            responseDataInfo.DataCommandTypeInfo = new Dictionary<int, CommandTypeInfo>();
            responseDataInfo.ResponseId = "DeviceStatus";
            responseDataInfo.TotalLength = 1;
            responseDataInfo.NoOfData = 1;
            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.DataLength = 1;
            cmdTypeInfo.DataType = "Int32";
            cmdTypeInfo.DataMin = 0;
            cmdTypeInfo.DataMax = 99999999;
            responseDataInfo.DataCommandTypeInfo.Add(0, cmdTypeInfo);
            responseDataParam.ResponseFormat.Add(responseDataInfo.ResponseId, responseDataInfo);
            //Set response 
            responseDataInfo = new ResponseDataInfo();
            responseDataInfo.DataCommandTypeInfo = new Dictionary<int, CommandTypeInfo>();
            // The block key is "0". The parser reads a 32-bit id from the reply and looks up
            // ResponseFormat[id.ToString()], so block id 0 selects this layout and any other id
            // throws KeyNotFoundException.
            responseDataInfo.ResponseId = 0.ToString();
            // OrderRange here holds descriptive comma-separated text. The byte-offset parser never
            // reads OrderRange.
            responseDataInfo.OrderRange = "機種情報を取得します。,シリアルNo,製品名称,デバイス受信バッファ上限,デバイスパケットバッファ上限,最長応答時間[msec]";
            responseDataInfo.TotalLength = 36;
            // NoOfData 5 makes the parser read entries 0 through 4 below. They take 4 + 32 + 4 + 4
            // + 4 = 48 bytes after the 4-byte block id.
            responseDataInfo.NoOfData = 5;

            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.CommandTypeInfoId = "SerialNo";
            cmdTypeInfo.DataLength = 1;
            cmdTypeInfo.DataType = "UInt32";
            cmdTypeInfo.DataMin = 0;
            cmdTypeInfo.DataMax = 99999999;
            responseDataInfo.DataCommandTypeInfo.Add(0, cmdTypeInfo);
            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.CommandTypeInfoId = "ProductName";
            // For a String field, DataLength 32 is read as one 32-byte string with NUL characters
            // removed, not as 32 separate values.
            cmdTypeInfo.DataLength = 32;
            cmdTypeInfo.DataType = "String";
            // A text field has no numeric range, so both limits are null.
            cmdTypeInfo.DataMin = null;
            cmdTypeInfo.DataMax = null;
            responseDataInfo.DataCommandTypeInfo.Add(1, cmdTypeInfo);
            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.CommandTypeInfoId = "DeviceReceiveBufferLimit";
            cmdTypeInfo.DataLength = 1;
            cmdTypeInfo.DataType = "UInt32";
            // The receive buffer limit may range from 24 to 8192. Like the other limits, it
            // travels with the layout.
            cmdTypeInfo.DataMin = 24;
            cmdTypeInfo.DataMax = 8192;
            responseDataInfo.DataCommandTypeInfo.Add(2, cmdTypeInfo);
            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.CommandTypeInfoId = "DevicePacketBufferLimit";
            cmdTypeInfo.DataLength = 1;
            cmdTypeInfo.DataType = "UInt32";
            cmdTypeInfo.DataMin = 1;
            cmdTypeInfo.DataMax = 9999;
            responseDataInfo.DataCommandTypeInfo.Add(3, cmdTypeInfo);
            cmdTypeInfo = new CommandTypeInfo();
            cmdTypeInfo.CommandTypeInfoId = "ResponseTimeLimit";
            cmdTypeInfo.DataLength = 1;
            cmdTypeInfo.DataType = "UInt32";
            cmdTypeInfo.DataMin = 0;
            cmdTypeInfo.DataMax = 100000;
            responseDataInfo.DataCommandTypeInfo.Add(4, cmdTypeInfo);
            // After this line ResponseFormat holds three entries: "ResponseCode", "DeviceStatus"
            // and "0".
            responseDataParam.ResponseFormat.Add(responseDataInfo.ResponseId, responseDataInfo);
            return responseDataParam;
        }

        

        public InstrumentCommand MakeCommand(Rest.DTO.Instrument instrumentContext)
        {
            // OutputSplitter is null because the binary parser works by byte offsets and never
            // reads it.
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
