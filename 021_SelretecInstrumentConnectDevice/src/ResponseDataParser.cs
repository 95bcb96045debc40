/*
 * Turns a device's reply to a command into a ResponseDictionary of named values.
 * FormatOutputResponse first checks that the command has an output layout and that the
 * communication reported no error. It then picks a path by instrument type. "Unknown" splits a
 * text reply on commas and picks fields by position, while "New" walks a binary reply by byte
 * offset using typed field layouts. Any other type yields null. Both paths copy the command's id,
 * text and data types onto the result and keep the reply. GetKey turns a position string into an
 * index, and GetTypeConvertedData reads one typed value while advancing the offset.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.Instrument.ConnectDevice
{
    public class ResponseDataParser
    {
        /// <summary>
        /// Formats the device response of a command into a response dictionary
        /// </summary>
        /// <param name="responseFormatInput">Command, device response and instrument type</param>
        /// <returns>returns formatted response dictionary</returns>
        public static ResponseDictionary FormatOutputResponse(ResponseFormatInput responseFormatInput)
        {
            // This check runs first, so a missing layout is reported even when the communication
            // also failed. Both failures throw ArgumentException.
            if (responseFormatInput.InstrumentCmd.OutputParameters == null)
            {
                throw new ArgumentException(String.Format("OutputParameters not available for CommandId - {0} InstrumentId - {1}", responseFormatInput.InstrumentCmd.CommandId, responseFormatInput.InstrumentCode));
            }
            if (!string.IsNullOrEmpty(responseFormatInput.CommunicationCmd.ErrorMessage))
            {
                throw new ArgumentException(responseFormatInput.CommunicationCmd.ErrorMessage);
            }
            ResponseDictionary responseDucMask = null;
            // The comparison is exact and case-sensitive. "unknown" or any other value leaves the
            // result null without an error.
            if (responseFormatInput.ComInstrumentType == "Unknown")
            {
                responseDucMask = FormatLegacyResponse(responseFormatInput);
            }
            else if (responseFormatInput.ComInstrumentType == "New")
            {
                responseDucMask = FormatNewInstrumentResponse(responseFormatInput);
            }

            return responseDucMask;
        }
#region Legacy Response
    /// <summary>
    /// Format Legacy Drive Response
    /// </summary>
    /// <param name="responseFormatInput"></param>
    /// <returns></returns>
        private static ResponseDictionary FormatLegacyResponse(ResponseFormatInput responseFormatInput)
        {
            // The reply goes through ToString, so this path expects text. A byte[] reply would
            // become its type name, and a null reply throws NullReferenceException.
            string response = responseFormatInput.CommunicationCmd.DeviceResponse.ToString();
            if (!string.IsNullOrEmpty(responseFormatInput.InstrumentCmd.OutputSplitter))
            {
                // For example, with splitter ";" the text "A;B;C" becomes "A,B,C", so both
                // separators end up as commas.
                response = response.Replace(responseFormatInput.InstrumentCmd.OutputSplitter, ",");
            }
            // An empty reply splits into one empty element.
            string[] returnDataArray = response.Split(',').ToArray();
            ResponseDictionary responseDictionary;
            if (returnDataArray.Length > 0)
            {
                responseDictionary = FillLegacyResponseDictionary(responseFormatInput.InstrumentCmd, returnDataArray);
                responseDictionary.CommandId = responseFormatInput.InstrumentCmd.CommandId;
                responseDictionary.Command = responseFormatInput.InstrumentCmd.Command;
                responseDictionary.CommandDataType = responseFormatInput.InstrumentCmd.CommandDataType;
                responseDictionary.ResponseDataType = responseFormatInput.InstrumentCmd.ResponseDataType;
                // This stores the reply after the splitter replacement, not the raw object.
                responseDictionary.DeviceResponse = response;
            }
            else
            {
                return null;
            }
            return responseDictionary;
        }


        /// <summary>
        /// Fill the ResponseDictionary from the legacy response fields
        /// <param name="instCmd"></param>
        /// <param name="responseArray"></param>
        /// </summary>
        /// <returns></returns>
        private static ResponseDictionary FillLegacyResponseDictionary(InstrumentCommand instCmd, string[] responseArray)
        {
            var responseDicMask = new ResponseDictionary();
            // Each entry's OrderRange is either a single position such as "3" or an inclusive
            // range such as "1-3". A null OrderRange throws at Contains.
            foreach (var data in instCmd.OutputParameters.ResponseFormat.Values)
            {
                if (data.OrderRange.Contains("-"))
                {
                    // For example, "1-3" over the fields [a,b,c,d] gives "b,c,d". Positions past
                    // the end are dropped, so "2-9" gives "c,d". Only the first two parts are
                    // used, so "1-2-3" reads as "1-2". If the start is after the end, the result
                    // is an empty string.
                    var seperateValue = data.OrderRange.Split('-').ToArray();
                    var startKey = GetKey(instCmd.CommandId, seperateValue[0]);
                    var endKey = GetKey(instCmd.CommandId, seperateValue[1]);
                    var responseString = new StringBuilder();
                    for (int i = startKey; i <= endKey; i++)
                    {
                        if (i < responseArray.Length)
                        {
                            if (i == startKey)
                            {
                                responseString.AppendFormat("{0}", responseArray[i].Trim());
                            }
                            else
                            {
                                responseString.AppendFormat(",{0}", responseArray[i].Trim());
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The lock and ContainsKey check keep the first value for each ResponseId. A
                    // later layout entry with the same id is skipped.
                    lock (responseDicMask.Response)
                    {
                        if (!responseDicMask.Response.ContainsKey(data.ResponseId))
                        {
                            // Values are trimmed. A range that starts past the end of the reply
                            // still stores an empty string under its id.
                            responseDicMask.Response.TryAdd(data.ResponseId.Trim(), responseString.ToString());
                        }
                    }
                }
                else
                {
                    var index = GetKey(instCmd.CommandId, data.OrderRange);
                    // A single position past the end adds nothing, so that key is absent rather
                    // than empty.
                    if (index < responseArray.Length)
                    {

                        lock (responseDicMask.Response)
                        {
                            if (!responseDicMask.Response.ContainsKey(data.ResponseId))
                            {
                                responseDicMask.Response.TryAdd(data.ResponseId.Trim(), responseArray[index].Trim());

                            }

                        }
                    }
                }
            }

            return responseDicMask;
        }
        /// <summary>
        /// Validate the keys for the Legacy response
        /// </summary>
        /// <param name="commandId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static int GetKey(string commandId, string key)
        {
            int convertedValue = 0;
            try
            {
                // Convert.ToInt32 accepts surrounding whitespace and a sign, so " 3" parses. A
                // range written "-3" splits into "" and "3", and the empty part fails here.
                convertedValue = System.Convert.ToInt32(key);
                return convertedValue;
            }
            catch (Exception)
            {
                // Any conversion failure, including overflow, is reported as ArgumentException
                // naming the command.
                throw new ArgumentException(String.Format("Key should be in digits from instrument service for command - {0}", commandId));
            }
        }
#endregion
#region New Response
/// <summary>
/// New instrument FW Response
/// </summary>
/// <param name="responseFormatInput"></param>
/// <returns></returns>
        private static ResponseDictionary FormatNewInstrumentResponse(ResponseFormatInput responseFormatInput)
        {
            ResponseDictionary responseDictionary = FillNewResponseDictionary(responseFormatInput);
            responseDictionary.CommandId = responseFormatInput.InstrumentCmd.CommandId;
            responseDictionary.Command = responseFormatInput.InstrumentCmd.Command;
            responseDictionary.CommandDataType = responseFormatInput.InstrumentCmd.CommandDataType;
            responseDictionary.ResponseDataType = responseFormatInput.InstrumentCmd.ResponseDataType;
            // Unlike the legacy path, the reply object is stored unchanged.
            responseDictionary.DeviceResponse = responseFormatInput.CommunicationCmd.DeviceResponse;
            return responseDictionary;
        }

        private static ResponseDictionary FillNewResponseDictionary(ResponseFormatInput responseFormatInput)
        {
            // Only a byte array is accepted. A string reply, a null reply or an empty array throws
            // ArgumentException.
            byte[] recvDataBuff = responseFormatInput.CommunicationCmd.DeviceResponse as byte[];
            if (recvDataBuff == null || recvDataBuff.Length == 0)
            {
                throw new ArgumentException("Invalid Format");
            }
            ResponseDictionary responseDicMask = new ResponseDictionary();
            responseDicMask.Response = new ConcurrentDictionary<string, object>();
            responseDicMask.CommandId = responseFormatInput.InstrumentCmd.CommandId;
            int recLen = recvDataBuff.Length;
            int readIndx = 0;
            //Packet tag
            String strMsg = ByteHelper.ByteToString(recvDataBuff, readIndx, 4);
            readIndx += 4;
            //Length
            ByteHelper.ByteToUInt32(recvDataBuff, readIndx);
            readIndx += 4;
            //Response code
            String strCode = ByteHelper.ByteToString(recvDataBuff, readIndx, 4);
            readIndx += 4;

            // The response code is kept as trimmed text and the status as decimal text, so status
            // 5 is stored as "5".
            responseDicMask.Response.TryAdd("ResponseCode", strCode.Trim());

            uint uiDeviceStatus = ByteHelper.ByteToUInt32(recvDataBuff, readIndx);
            readIndx += 4;
            responseDicMask.Response.TryAdd("DeviceStatus", uiDeviceStatus.ToString());

            // Each remaining block is a 4-byte output id followed by fields laid out by
            // ResponseFormat[id]. For INIG that is id 0 followed by 48 bytes of fields. An id with
            // no matching layout key throws KeyNotFoundException.
            while (readIndx < recLen)
            {
                var outId = ByteHelper.ByteToInt32(recvDataBuff, readIndx);
                readIndx += 4;
                var outputData = responseFormatInput.InstrumentCmd.OutputParameters.ResponseFormat[outId.ToString()];
                List<object> data = null;
                object outputResponseData = null;
                // Fields are read in key order from 0 to NoOfData-1. A missing key throws
                // KeyNotFoundException.
                for (int j = 0; j < outputData.NoOfData; j++)
                {
                    var commandTypeInfo = outputData.DataCommandTypeInfo[j] as CommandTypeInfo;
                    // A non-string field with DataLength above 1 is an array. For example,
                    // DataLength 3 of UInt16 reads three values, 6 bytes in all, into a list. For
                    // a String, DataLength is the byte count instead.
                    if (commandTypeInfo.DataLength > 1 && commandTypeInfo.DataType != "String")
                    {
                        data = new List<object>();
                        for (int i = 0; i < commandTypeInfo.DataLength; i++)
                        {
                            outputResponseData = GetTypeConvertedData(recvDataBuff, ref readIndx, commandTypeInfo);
                            data.Add(outputResponseData);
                        }
                        // TryAdd keeps the first value when two fields share an id.
                        responseDicMask.Response.TryAdd(commandTypeInfo.CommandTypeInfoId, data);
                    }
                    else
                    {
                        outputResponseData = GetTypeConvertedData(recvDataBuff, ref readIndx, commandTypeInfo);
                        responseDicMask.Response.TryAdd(commandTypeInfo.CommandTypeInfoId, outputResponseData);
                    }
                }
            }
            return responseDicMask;
            }

        private static object GetTypeConvertedData(byte[] recvDataBuff, ref int readIndx
            , Rest.DTO.CommandTypeInfo commandTypeInfo)
            {
                object outputResponseData = null;
                string responseData = null;
                // Each case reads at readIndx and advances it by the size of its type, so the next
                // field starts right after. An unrecognised type returns null without advancing
                // readIndx, so the next field is read from the same offset.
                switch (commandTypeInfo.DataType)
                {
                    case "String":
                        responseData = ByteHelper.ByteToString(recvDataBuff, readIndx, commandTypeInfo.DataLength);
                        // Trim runs before the NUL characters are removed, so spaces before NUL
                        // padding remain: "AB \0\0" becomes "AB ".
                        outputResponseData = responseData.Trim().Replace("\0", string.Empty);
                        readIndx = readIndx + (commandTypeInfo.DataLength);
                        break;
                    case "UInt16":
                        outputResponseData = ByteHelper.ByteToUInt16(recvDataBuff, readIndx);
                        readIndx = readIndx + 2;
                        break;
                    // "User" fields are read as a signed 32-bit integer.
                    case "User":
                    case "Int32":
                        outputResponseData = ByteHelper.ByteToInt32(recvDataBuff, readIndx);
                        readIndx = readIndx + 4;
                        break;
                    case "UInt32":
                        outputResponseData = ByteHelper.ByteToUInt32(recvDataBuff, readIndx);
                        readIndx = readIndx + 4;
                        break;
                    case "UInt64":
                        outputResponseData = ByteHelper.ByteToUInt64(recvDataBuff, readIndx);
                        readIndx = readIndx + 8;
                        break;
                    case "Byte":
                        outputResponseData = ByteHelper.ByteToByte(recvDataBuff, readIndx);
                        readIndx = readIndx + 1;
                        break;
                    case "Char":
                        outputResponseData = ByteHelper.ByteToChar(recvDataBuff, readIndx);
                        // A Char takes 2 bytes, the size of a .NET char.
                        readIndx = readIndx + 2;
                        break;
                    case "Double":
                        outputResponseData = ByteHelper.ByteToDouble(recvDataBuff, readIndx);
                        readIndx = readIndx + 8;
                        break;
                    case "Single":
                        outputResponseData = ByteHelper.ByteToFloat(recvDataBuff, readIndx);
                        readIndx = readIndx + 4;
                        break;
                    case "SByte":
                        // The cast reinterprets the byte's bits, so byte 0xFF becomes -1.
                        outputResponseData = unchecked((sbyte)recvDataBuff[readIndx]);
                        readIndx = readIndx + 1;
                        break;
                }
                return outputResponseData;

            }
        #endregion
    }
}
