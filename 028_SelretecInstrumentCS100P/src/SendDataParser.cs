/*
 * Encodes the caller's input values for one command into the byte payload stored in
 * InstrumentCommand.Command. FormatInputCommand finds the value list for the command, and
 * ConvertDataToByte lays out the command id followed by one ID and its fields for each input
 * entry. ConvertTypeToByte and SelectConvertType turn each value into bytes after a range check
 * against the loaded DataMin and DataMax. Helpers report problems as status codes, -1206 for range
 * or length failures and -1200 for an unparsable ID or unknown data type, and FormatInputCommand
 * turns any non-zero status into an ArgumentException.
 */
using Selretec.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.CS100P
{
    public class SendDataParser
    {
        public static InstrumentCommand FormatInputCommand(Selretec.Rest.DTO.Instrument instrument, InstrumentCommand instCmd)
        {
            // A command with no request layout needs no payload, so it is returned with Command
            // unchanged.
            if (instCmd.InputParameters == null)
            {
                return instCmd;
            }

            if (instrument == null || instrument.InputValue == null)
                throw new ArgumentException("InputParameters from Rules should not be null.");

            // InputValue must be a Dictionary<string, object> keyed by CommandId; for any other
            // type the cast throws InvalidCastException.
            if (!((Dictionary<string, object>)instrument.InputValue).ContainsKey(instCmd.CommandId) || ((Dictionary<string, object>)instrument.InputValue)[instCmd.CommandId] == null)
                throw new ArgumentException(String.Format("RulesInputValue object not found for CommandId - {0}.", instCmd.CommandId));
            // The value must be a List<InputParameter>; any other type becomes null through the as
            // cast and is reported as not found, as is an empty list.
            List<InputParameter> inputParamerters = ((Dictionary<string, object>)instrument.InputValue)[instCmd.CommandId] as List<InputParameter>;
            if (inputParamerters == null || inputParamerters.Count <= 0)
                throw new ArgumentException(String.Format("RulesInputValue object not found for CommandId - {0}.", instCmd.CommandId));
            byte[] Data;
            int result = ConvertDataToByte(instCmd, inputParamerters, out Data);
            if (result != 0)
                throw new ArgumentException(String.Format("Send data is RangeError - {0}.", instCmd.CommandId));
            // Command is set only when every value has encoded and passed its range check. The
            // same InstrumentCommand object is modified and returned.
            instCmd.Command = Data;
            return instCmd;
        }

        /// <summary>
        /// This private method fills instcmd with byte format data
        /// </summary>
        private static int ConvertDataToByte(InstrumentCommand instCmd, List<InputParameter> ID_DataList, out byte[] sendDataBuff)
        {
            // Payload layout: the command id bytes, then for each input entry a 4-byte ID and that
            // ID's field values in index order. The chunks are collected in a list and joined once
            // at the end.
            int retStatus = 0;
            sendDataBuff = new byte[0];
            List<byte[]> sendDataList = new List<byte[]>();
            sendDataList.Add(ByteHelper.StringToByte(instCmd.CommandId));//CMND
            //Add ID
            foreach (InputParameter ID_Data in ID_DataList)
            {
                byte[] retData = new byte[0];
                // The entry's ID text must parse as an int; otherwise -1200 is returned and
                // nothing is encoded.
                retStatus = ConvertStringToInt32FurtherByteArray(ID_Data.InputParameterId, ref retData);//ID
                if (retStatus != 0)
                {
                    return retStatus;
                }
                sendDataList.Add(retData);// ID Added

                // The same ID text selects the layout, so it must equal a SendDataFormat key, the
                // text form of the block Id; a missing key makes the dictionary indexer throw
                // KeyNotFoundException.
                SendDataInfo tmpID = instCmd.InputParameters.SendDataFormat[ID_Data.InputParameterId];

                for (int x = 0; x < tmpID.NoOfData; x++)
                {
                    CommandTypeInfo tmpIDinfo = tmpID.DataCommandTypeInfo[x];
                    // A field missing from InputParameterDict is skipped and adds no bytes. Fields
                    // that are present are written in layout order, not in the order of the input
                    // dictionary.
                    if (ID_Data.InputParameterDict != null && ((Dictionary<string, object>)ID_Data.InputParameterDict).Count > 0 && ((Dictionary<string, object>)ID_Data.InputParameterDict).ContainsKey(tmpIDinfo.CommandTypeInfoId))
                    {
                        // if request has sufficient data for the current command type then parse the data
                        retStatus = ConvertTypeToByte(((Dictionary<string, object>)ID_Data.InputParameterDict)[tmpIDinfo.CommandTypeInfoId], ref sendDataList, tmpIDinfo);
                        if (retStatus != 0)
                        {
                            return retStatus;
                        }
                    }
                    // Do nothing here as command type is not found
                }
            }
            // On success the chunks are concatenated; an early return leaves sendDataBuff as the
            // empty array set at the start.
            sendDataBuff = ByteHelper.ConvertToByteArray(sendDataList);

            return retStatus;
        }

        /// <summary>
        /// This private method converts type to byte
        /// </summary>
        private static int ConvertTypeToByte(object idData, ref List<byte[]> sendDataList, CommandTypeInfo tmpIDinfo)
        {
            // A field value may be a scalar, an array or a List<object>, and every element is
            // converted with the same field type and range.
            int retStatus = 0;

            // Arrays and List<object> are sent element by element.
            if (idData.GetType().IsArray)
            {
                foreach (object element in (Array)idData)
                {
                    // The first element that fails stops the conversion and its status is returned.
                    retStatus = SelectConvertType(ref sendDataList, tmpIDinfo, element);
                    if (retStatus != 0)
                    {
                        return retStatus;
                    }
                }
            }
            else if (idData.GetType() == typeof(List<Object>))
            {
                // Only an object whose type is exactly List<object> is unrolled here; other
                // generic list types take the single-value path.
                List<Object> TmpList = idData as List<Object>;
                foreach (Object tmp1 in TmpList)
                {
                    retStatus = SelectConvertType(ref sendDataList, tmpIDinfo, tmp1);
                    if (retStatus != 0)
                    {
                        return retStatus;
                    }
                }
            }
            else
            {
                // The element count is not compared with DataLength, so an array adds as many
                // values as it holds.
                retStatus = SelectConvertType(ref sendDataList, tmpIDinfo, idData);
            }
            return retStatus;
        }

        /// <summary>
        /// Converts one value to the field's DataType, checks it against the range, and appends its
        /// bytes only when the status is 0. Convert.ToX throws OverflowException or FormatException
        /// for values that do not fit the target type, so such values never reach CheckParamRange.
        /// </summary>
        private static int SelectConvertType(ref List<byte[]> sendDataList, CommandTypeInfo tmpIDinfo, object convertData)
        {
            int retStatus = 0;
            byte[] tmpbyte = new byte[0];

            switch (tmpIDinfo.DataType)
            {
                case "UInt32":
                    uint uintData = Convert.ToUInt32(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(uintData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.UInt32ToByte(uintData);
                    break;
                case "Byte":
                    // The one-byte array is allocated before the range check, and on failure it is
                    // not appended.
                    tmpbyte = new byte[1];
                    byte byteData = Convert.ToByte(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(byteData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte[0] = byteData;
                    break;
                case "Char":
                    char charData = Convert.ToChar(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(charData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.CharToByte(charData);
                    break;
                case "Double":
                    double doubleData = Convert.ToDouble(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, doubleData);
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.DoubleToByte(doubleData);
                    break;
                case "Single":
                    float floatData = Convert.ToSingle(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(floatData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.SingleToByte(floatData);
                    break;
                case "User":
                // A User value is encoded as an Int32, the same way ResponseDataParser decodes it.
                case "Int32":
                    int intData = Convert.ToInt32(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(intData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.Int32ToByte(intData);
                    break;
                case "UInt64":
                    ulong ulongData = Convert.ToUInt64(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(ulongData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.Uint64ToByte(ulongData);
                    break;
                case "UInt16":
                    ushort ushortData = Convert.ToUInt16(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(ushortData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    tmpbyte = ByteHelper.Uint16ToByte(ushortData);
                    break;
                case "String":
                    string stringData = Convert.ToString(convertData);
                    // String fields have no numeric range, and length is the only check. Example:
                    // with DataLength 5, "abcdef" returns -1206 while "ab" is padded to "ab   ".
                    if (tmpIDinfo.DataLength < stringData.Count())
                    {
                        retStatus = -1206;
                        break;
                    }
                    //if character is not enough then append reaming dataLength to the string data
                    if (tmpIDinfo.DataLength > stringData.Count())
                    {
                        string DummyParam = String.Empty;
                        for (int i = 0; i < tmpIDinfo.DataLength - stringData.Count(); i++)
                        {
                            DummyParam += " ";
                        }
                        stringData += DummyParam;
                    }
                    tmpbyte = ByteHelper.StringToByte(stringData);
                    break;
                case "SByte":
                    tmpbyte = new byte[1];
                    sbyte sbyteData = Convert.ToSByte(convertData);
                    retStatus = CheckParamRange(tmpIDinfo, Convert.ToDouble(sbyteData));
                    if (retStatus != 0)
                    {
                        break;
                    }
                    // unchecked keeps the two's-complement bit pattern, so -1 is sent as 0xFF and
                    // -128 as 0x80.
                    tmpbyte[0] = unchecked((byte)sbyteData);
                    break;
                default:
                    // An unknown DataType stops encoding with -1200.
                    retStatus = -1200;
                    break;
            }

            if (retStatus == 0)
                sendDataList.Add(tmpbyte);

            return retStatus;
        }

        /// <summary>
        /// Returns -1206 when param lies outside [DataMin, DataMax], and both bounds are inclusive.
        /// The bounds are nullable and any comparison with null is false, so fields loaded without
        /// bounds always pass. Example: a range of 0 to 100 rejects 150 and -1 but accepts 0 and
        /// 100.
        /// </summary>
        private static int CheckParamRange(CommandTypeInfo tmpIDinfo, double param)
        {
            int retStatus = 0;

            if (param > tmpIDinfo.DataMax)
            {
                retStatus = -1206;
            }
            if (param < tmpIDinfo.DataMin)
            {
                retStatus = -1206;
            }

            return retStatus;
        }

        /// <summary>
        /// Parses the ID text as an int and writes its 4-byte form into retData, so "12" becomes
        /// the Int32 12; unparsable text returns -1200 and leaves retData unchanged.
        /// </summary>
        private static int ConvertStringToInt32FurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            int convertint = 0;
            if (!int.TryParse(stringData, out convertint))
            {
                return -1200;
            }

            retData = ByteHelper.Int32ToByte(convertint);

            return recvStatus;
        }

        private static int ConvertStringToCharFurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            char convertChar;
            if (!char.TryParse(stringData, out convertChar))
            {
                return -1200;
            }

            retData = ByteHelper.CharToByte(convertChar);

            return recvStatus;
        }

        private static int ConvertStringToUint32FurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            uint convertint = 0;
            if (!uint.TryParse(stringData, out convertint))
            {
                return -1200;
            }

            retData = ByteHelper.UInt32ToByte(convertint);

            return recvStatus;
        }

        private static int ConvertStringToUint16FurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            ushort convertint = 0;
            if (!ushort.TryParse(stringData, out convertint))
            {
                return -1200;
            }

            retData = ByteHelper.Uint16ToByte(convertint);

            return recvStatus;
        }

        private static int ConvertStringToFloatFurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            float convertDouble = 0;
            if (!float.TryParse(stringData, out convertDouble))
            {
                return -1200;
            }

            retData = ByteHelper.SingleToByte(convertDouble);

            return recvStatus;
        }

        private static int ConvertStringToDoubleFurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            double convertDouble = 0;
            if (!double.TryParse(stringData, out convertDouble))
            {
                return -1200;
            }

            retData = ByteHelper.DoubleToByte(convertDouble);

            return recvStatus;
        }

        private static int ConvertStringToUint64FurtherByteArray(string stringData, ref byte[] retData)
        {
            int recvStatus = 0;
            ulong convertint = 0;
            if (!ulong.TryParse(stringData, out convertint))
            {
                return -1200;
            }

            retData = ByteHelper.Uint64ToByte(convertint);

            return recvStatus;
        }
    }
}
