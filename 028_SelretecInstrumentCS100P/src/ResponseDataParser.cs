/*
 * Decodes a CS100P device reply buffer into a ResponseDictionary of named values, using the
 * response layout loaded for the command. FormatOutputResponse rejects commands without a layout
 * or with a communication error. FillResponseDictionary then reads a fixed 16-byte header followed
 * by ID-tagged field groups, and GetTypeConvertedData reads each field by its type while advancing
 * a shared read index. EnsureAvailable guards every read, so a short buffer raises
 * ArgumentException instead of reading past the end.
 */
using Selretec.Constants;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.Instrument.CS100P
{
    public static class ResponseDataParser
    {
        public static ResponseDictionary FormatOutputResponse(ResponseFormatInput responseFormatInput)
        {
            // This is checked before the error message, so a command with no response layout fails
            // whatever the communication outcome.
            if (responseFormatInput.InstrumentCmd.OutputParameters == null)
            {
                throw new ArgumentException(String.Format("OutputParameters not available for CommandId - {0} InstrumentId - {1}", responseFormatInput.InstrumentCmd.CommandId, responseFormatInput.InstrumentCode));
            }
            // A communication error message is rethrown as ArgumentException before any byte is
            // decoded.
            if (!string.IsNullOrEmpty(responseFormatInput.CommunicationCmd.ErrorMessage))
            {
                throw new ArgumentException(responseFormatInput.CommunicationCmd.ErrorMessage);
            }

            ResponseDictionary responseDictionary = FillResponseDictionary(responseFormatInput);
            // The identification fields come from the command definition, so only Response and
            // DeviceResponse reflect the reply itself.
            responseDictionary.CommandId = responseFormatInput.InstrumentCmd.CommandId;
            responseDictionary.Command = responseFormatInput.InstrumentCmd.Command;
            responseDictionary.CommandDataType = responseFormatInput.InstrumentCmd.CommandDataType;
            responseDictionary.ResponseDataType = responseFormatInput.InstrumentCmd.ResponseDataType;
            responseDictionary.DeviceResponse = responseFormatInput.CommunicationCmd.DeviceResponse;
            return responseDictionary;
        }

        /// <summary>
        /// This private method fills response dictionary
        /// </summary>
        private static ResponseDictionary FillResponseDictionary(ResponseFormatInput responseFormatInput)
        {
            // DeviceResponse must be a non-empty byte array; any other object type becomes null
            // through the as cast and is rejected.
            byte[] recvDataBuff = responseFormatInput.CommunicationCmd.DeviceResponse as byte[];
            if (recvDataBuff == null || recvDataBuff.Length == 0)
                throw new ArgumentException("Invalid Format");
            ResponseDictionary responseDictionary = new ResponseDictionary();
            responseDictionary.Response = new ConcurrentDictionary<string, object>();
            int inLength = recvDataBuff.Length;
            int readIndx = 0;
            // The header is four 4-byte slots: command text, echo-back value, response code text
            // and device status, 16 bytes in all. Of these, only the response code and the device
            // status are stored.
            EnsureAvailable(recvDataBuff, readIndx, 16);
            string Command = ByteHelper.ByteToString(recvDataBuff, readIndx, 4);    //read CMND
            readIndx += 4;
            uint EchoBackData = ByteHelper.ByteToUInt32(recvDataBuff, readIndx);    //next 4 bytes are formated data and read id 
            readIndx += 4;
            string responseCode = ByteHelper.ByteToString(recvDataBuff, readIndx, 4);//next 4 bytes are response code 
            readIndx += 4;
            ((ConcurrentDictionary<string, object>)responseDictionary.Response).TryAdd("ResponseCode", responseCode);
            uint deviceStatus = ByteHelper.ByteToUInt32(recvDataBuff, readIndx);//next 4 bytes are device status 
            readIndx += 4;
            ((ConcurrentDictionary<string, object>)responseDictionary.Response).TryAdd("DeviceStatus", deviceStatus.ToString());
            // After the header the buffer holds repeated groups, each a 4-byte ID followed by that
            // ID's fields in index order. For example, an ID with one UInt16 field and one 8-byte
            // String field consumes 4 + 2 + 8 = 14 bytes.
            while (readIndx < inLength)
            {
                // A response code beginning with "ER" ends decoding after the header, so an error
                // reply yields only ResponseCode and DeviceStatus.
                if (responseCode.StartsWith("ER"))
                {
                    break;
                }
                EnsureAvailable(recvDataBuff, readIndx, 4);
                int ID = ByteHelper.ByteToInt32(recvDataBuff, readIndx);
                readIndx += 4;

                // The ID must match a ResponseDataInfo key, which is the block Id text from the
                // IDMap load. An unknown ID leaves the rest of the buffer unaligned, so decoding
                // fails.
                if (responseFormatInput.InstrumentCmd.OutputParameters.ResponseFormat == null ||
                    !responseFormatInput.InstrumentCmd.OutputParameters.ResponseFormat.ContainsKey(ID.ToString()))
                    throw new ArgumentException("Invalid Format");
                ResponseDataInfo ouput_Id_format = responseFormatInput.InstrumentCmd.OutputParameters.ResponseFormat[ID.ToString()];
                List<object> convertData = null;
                object convertSignleData = null;

                for (int x = 0; x < ouput_Id_format.NoOfData; x++)
                {
                    // Fields are keyed from 0 to NoOfData-1, in the order they were read from the
                    // IDMap.
                    CommandTypeInfo responseIdDataInfo = ouput_Id_format.DataCommandTypeInfo[x];

                    // A String field is always one value, and its DataLength is its byte count.
                    // Any other type with DataLength above 1 is an array of that many elements;
                    // for example, UInt32 with DataLength 3 reads 12 bytes into a three-item list.
                    if (responseIdDataInfo.DataLength <= 1 || responseIdDataInfo.DataType == "String")
                    {
                        // retrive the single value
                        convertSignleData = GetTypeConvertedData(recvDataBuff, ref readIndx, responseIdDataInfo);
                        ((ConcurrentDictionary<string, object>)responseDictionary.Response).TryAdd(responseIdDataInfo.CommandTypeInfoId, convertSignleData);
                    }
                    else
                    {
                        // retrive the array or list
                        convertData = new List<object>();
                        // Each element advances readIndx through GetTypeConvertedData. The list is
                        // stored under the field name with TryAdd, which keeps the first value if
                        // two fields share a name, though the later field's bytes are still
                        // consumed.
                        for (int y = 0; y < responseIdDataInfo.DataLength; y++)
                        {
                            convertSignleData = GetTypeConvertedData(recvDataBuff, ref readIndx, responseIdDataInfo);
                            convertData.Add(convertSignleData);
                        }
                        ((ConcurrentDictionary<string, object>)responseDictionary.Response).TryAdd(responseIdDataInfo.CommandTypeInfoId, convertData);
                    }
                }
            }
            return responseDictionary;
        }

        /// <summary>
        /// This private method converts byte to typecast
        /// </summary>
        private static object GetTypeConvertedData(byte[] recvDataBuff, ref int readIndx, CommandTypeInfo commandTypeInfo)
        {
            // Reads one value of the field's type at readIndx and advances readIndx by the bytes
            // consumed. Byte order and text encoding are whatever ByteHelper uses.
            object convertSignleData = null;
            switch (commandTypeInfo.DataType)
            {
                case "String":
                    EnsureAvailable(recvDataBuff, readIndx, commandTypeInfo.DataLength);
                    string byteDataString = ByteHelper.ByteToString(recvDataBuff, readIndx, commandTypeInfo.DataLength);
                    // Surrounding whitespace and NUL characters are removed, so the bytes "AB"
                    // followed by six NULs yield "AB", while the index still moves by the full
                    // DataLength.
                    convertSignleData = byteDataString.Trim().Replace("\0", string.Empty);
                    readIndx += commandTypeInfo.DataLength;
                    break;
                case "UInt16":
                    EnsureAvailable(recvDataBuff, readIndx, 2);
                    convertSignleData = ByteHelper.ByteToUInt16(recvDataBuff, readIndx);
                    readIndx += 2;
                    break;
                // A User value is decoded as a 4-byte Int32, matching how SendDataParser encodes
                // it.
                case "User":
                case "Int32":
                    EnsureAvailable(recvDataBuff, readIndx, 4);
                    convertSignleData = ByteHelper.ByteToInt32(recvDataBuff, readIndx);
                    readIndx += 4;
                    break;
                case "UInt32":
                    EnsureAvailable(recvDataBuff, readIndx, 4);
                    convertSignleData = ByteHelper.ByteToUInt32(recvDataBuff, readIndx);
                    readIndx += 4;
                    break;
                case "UInt64":
                    EnsureAvailable(recvDataBuff, readIndx, 8);
                    convertSignleData = ByteHelper.ByteToUInt64(recvDataBuff, readIndx);
                    readIndx += 8;
                    break;
                case "Byte":
                    EnsureAvailable(recvDataBuff, readIndx, 1);
                    convertSignleData = ByteHelper.ByteToByte(recvDataBuff, readIndx);
                    readIndx += 1;
                    break;
                case "Char":
                    // Char occupies two bytes here, not one.
                    EnsureAvailable(recvDataBuff, readIndx, 2);
                    convertSignleData = ByteHelper.ByteToChar(recvDataBuff, readIndx);
                    readIndx += 2;
                    break;
                case "Double":
                    EnsureAvailable(recvDataBuff, readIndx, 8);
                    convertSignleData = ByteHelper.ByteToDouble(recvDataBuff, readIndx);
                    readIndx += 8;
                    break;
                case "Single":
                    EnsureAvailable(recvDataBuff, readIndx, 4);
                    convertSignleData = ByteHelper.ByteToFloat(recvDataBuff, readIndx);
                    readIndx += 4;
                    break;
                // An unrecognised DataType returns null without advancing readIndx, so the next
                // field is read from the same position.
                default:
                    break;
            }

            return convertSignleData;
        }

        /// <summary>
        /// The bound is written as readIndx &gt; Length - count rather than readIndx + count &gt;
        /// Length, so the sum cannot overflow; for example, a 20-byte buffer at index 18 with count
        /// 4 fails because 18 &gt; 16.
        /// </summary>
        private static void EnsureAvailable(byte[] recvDataBuff, int readIndx, int count)
        {
            if (count < 0 || readIndx < 0 || readIndx > recvDataBuff.Length - count)
                throw new ArgumentException("Invalid Format");
        }
    }
}
