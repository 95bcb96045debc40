/*
 * Builds and caches, per instrument code, a dictionary of InstrumentCommand definitions read
 * through IDMapParser, so that request encoding and response decoding know each command's field
 * layout. GetCommandCapability checks the shared InstrumentContext.AllCapabilityCommands cache and
 * loads from the IDMap only on a miss. GetInstrumentCommand goes through it to make sure the cache
 * is filled, then picks one command by CommandCode. LoadCommandCapabilityFromFile turns each ID
 * block's request and response parameters into index-keyed CommandTypeInfo maps, numbered 0 upward
 * in file order, and the send and response parsers walk them in that order.
 */
using Selretec.Constants;
using Selretec.ContextServices;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace Selretec.Instrument.CS100P
{
    /// <summary>
    /// All members are static and the cache lives in InstrumentContext, so every caller shares the
    /// same loaded command dictionaries.
    /// </summary>
    public class CommandCapabilityService
    {
        /// <summary>
        /// Get a complete data of command capability 
        /// along with AllCommand from file or memory
        /// </summary>
        /// <param name="commandCapability">command capability input</param>
        /// <returns>command capability with all commands</returns>
        public static CommandCapability GetCommandCapability(CommandCapability commandCapability)
        {
            //If AllCommandCapabilities from instrument context is null then load fresh from file 
            if (InstrumentContext.AllCapabilityCommands == null ||
                InstrumentContext.AllCapabilityCommands.Count <= 0 ||
                 !InstrumentContext.AllCapabilityCommands.ContainsKey(commandCapability.InstrumentCode) ||
                InstrumentContext.AllCapabilityCommands[commandCapability.InstrumentCode] == null)
            {
                // Cache miss: the condition covers an empty cache, a missing instrument key and a
                // null entry. Loading throws ArgumentException on any IDMap error, and in that
                // case nothing is cached.
                Dictionary<string, InstrumentCommand> loadedCommandCapabilityFromFile = LoadCommandCapabilityFromFile(commandCapability.InstrumentCode);
                // TryAdd leaves an existing entry in place, so if another caller stored this
                // instrument first, the cache keeps that entry while this call still returns its
                // own freshly loaded dictionary.
                InstrumentContext.AllCapabilityCommands.TryAdd(commandCapability.InstrumentCode, loadedCommandCapabilityFromFile);
                commandCapability.AllCommand = loadedCommandCapabilityFromFile;
            }
            else
            {
                // Cache hit: the caller receives the cached dictionary object itself, so changes
                // made through AllCommand are seen by later callers.
                commandCapability.AllCommand = InstrumentContext.AllCapabilityCommands[commandCapability.InstrumentCode];
            }
            return commandCapability;
        }
        /// <summary>
        /// Resolves one command definition for the instrument. It fills the cache through a
        /// temporary CommandCapability, then reads CommandCode from the cached dictionary rather
        /// than from the returned AllCommand. An unknown command code raises ArgumentException, and
        /// every exception is logged and rethrown with its original stack trace.
        /// </summary>
        public static InstrumentCommand GetInstrumentCommand(Selretec.Rest.DTO.Instrument instrument)
        {
            try
            {
                CommandCapability commandCapability = new CommandCapability();
                commandCapability.TenantId = instrument.TenantId;
                commandCapability.InstrumentCode = instrument.InstrumentCode;
                commandCapability = GetCommandCapability(commandCapability);

                if (InstrumentContext.AllCapabilityCommands != null &&
                    InstrumentContext.AllCapabilityCommands.Count > 0 &&
                    InstrumentContext.AllCapabilityCommands.ContainsKey(instrument.InstrumentCode)
                    && InstrumentContext.AllCapabilityCommands[instrument.InstrumentCode] != null
                    && InstrumentContext.AllCapabilityCommands[instrument.InstrumentCode].ContainsKey(instrument.CommandCode))
                {
                    return (InstrumentContext.AllCapabilityCommands[instrument.InstrumentCode])[instrument.CommandCode];
                }
                else
                    throw new ArgumentException("Invalid Command code or Command code not found in CommandCapability");
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// IDMapParser fills the list passed by reference with the IDMap file names; the list
        /// starts empty.
        /// </summary>
        public static List<string> GetIDMapFileNameList()
        {
            List<string> namelist = new List<string>();
            IDMapParser.GetIDMapFileNameList(ref namelist);
            return namelist;
        }

        public static int EditCapabilityDataTotalCodeSize(string cmnd, string id, int dataSize)
        {
            int retStatus = 0;
            return retStatus;
        }

        /// <summary>
        /// Builds the command dictionary for one instrument from IDMap data. Any read, lookup or
        /// number-format failure throws, so callers never receive a partially built dictionary.
        /// </summary>
        private static Dictionary<string, InstrumentCommand> LoadCommandCapabilityFromFile(string instrumentName)
        {
            if (string.IsNullOrEmpty(instrumentName))
            {
                // invalid instrument name.
                throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!(intrumentName is empty or null)");
            }

            // ReadIDMap runs only when CheckIDMapData reports a non-zero status, and a non-zero
            // ReadIDMap status aborts the load.
            if (IDMapParser.CheckIDMapData() != 0)
            {
                // Read IDMap
                if (IDMapParser.ReadIDMap() != 0)
                {
                    throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");
                }
            }

            Dictionary<string, string> IDMapD = new Dictionary<string, string>();

            // IDMapD is filled with this instrument's commands, and each key becomes a CommandId.
            if (IDMapParser.GetCommandDict(instrumentName, ref IDMapD) != 0)
            {
                throw new ArgumentException("LoadCommandCapabilityFromFile:GetCommandList Error!");
            }

            Dictionary<string, InstrumentCommand> AllCommandD = new Dictionary<string, InstrumentCommand>();
            foreach (KeyValuePair<string, string> Command in IDMapD)
            {
                if (AllCommandD.ContainsKey(Command.Key))
                {
                    throw new ArgumentException(String.Format("Duplicate Command found!!! Instrument Name-{0} CommandId-{1}", instrumentName, Command.Key));
                }
                InstrumentCommand InstCmd = new InstrumentCommand();
                SendDataParameter InputFormat = new SendDataParameter();
                Dictionary<string, SendDataInfo> InputFormatSub = new Dictionary<string, SendDataInfo>();
                ResponseDataParameter ResposeFormat = new ResponseDataParameter();
                Dictionary<string, ResponseDataInfo> ResposeFormatSub = new Dictionary<string, ResponseDataInfo>();

                InstCmd.CommandId = Command.Key;
                // OutputSplitter repeats the command key. Command stays null until SendDataParser
                // stores the encoded bytes in it.
                InstCmd.Command = null;
                // Both data types are fixed to byte arrays, matching the byte payload
                // SendDataParser builds and the byte[] buffer ResponseDataParser requires.
                InstCmd.CommandDataType = "Byte[]";
                InstCmd.ResponseDataType = "Byte[]";
                InstCmd.ErrorMessage = null;
                InstCmd.OutputSplitter = Command.Key;

                List<IDBlock> ID_DataList = new List<IDBlock>();
                // Each IDBlock is one ID within the command. It contributes one SendDataInfo and
                // one ResponseDataInfo, both keyed by the block's Id text.
                if (IDMapParser.GetIdData(instrumentName, Command.Key, ref ID_DataList) != 0)
                {
                    // Error! 
                    throw new ArgumentException("LoadCommandCapabilityFromFile:GetIdDataDictionary Error!");
                }

                // These collect the comma-separated Info values of the current block's request and
                // response parameters, and they are cleared at the end of each block.
                string inputSplitter = string.Empty;
                string outputRangeCode = string.Empty;
                foreach (IDBlock idTemp in ID_DataList)
                {
                    SendDataInfo input_idTemp = new SendDataInfo();
                    Dictionary<int, CommandTypeInfo> idDataDict = new Dictionary<int, CommandTypeInfo>();
                    // iTotalSize sums num over the request parameters, the same value stored as
                    // each field's DataLength. idDataDictIndex gives the fields keys 0, 1, 2 in
                    // file order, which the parsers iterate by index.
                    int iTotalSize = 0;
                    int idDataDictIndex = 0;
                    // Min and max text is parsed with the ja-JP culture and these styles, so group
                    // separators, a sign, a decimal point or a currency symbol are accepted; for
                    // example "1,000" parses to 1000 and "-2.5" to -2.5.
                    NumberStyles style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;
                    CultureInfo culture = CultureInfo.CreateSpecificCulture("ja-JP");
                    foreach (Param ptemp in idTemp.ReqParam)
                    {
                        CommandTypeInfo tmpIDinfo = new CommandTypeInfo();
                        tmpIDinfo.CommandTypeInfoId = ptemp.Name;
                        tmpIDinfo.DataLength = ptemp.num;
                        iTotalSize += ptemp.num;
                        double doubleVal = 0.0;
                        // String and uchar8_km parameters, tested by their raw file type name,
                        // carry no numeric bounds. Their min and max stay null, which makes
                        // SendDataParser's range check pass for them. Any other type needs both
                        // min and max to parse, or the whole load fails.
                        if (ptemp.type != "String" && ptemp.type != "uchar8_km")// string or uchar8_km
                        {
                            if (double.TryParse(ptemp.min, style, culture, out doubleVal))
                            {
                                tmpIDinfo.DataMin = doubleVal;
                            }
                            else
                                throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");

                            doubleVal = 0.0;
                            if (double.TryParse(ptemp.max, style, culture, out doubleVal))
                            {
                                tmpIDinfo.DataMax = doubleVal;
                            }
                            else
                                throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");
                        }
                        else // data type is string
                        {
                            tmpIDinfo.DataMin = null;
                            tmpIDinfo.DataMax = null;
                        }

                        string dataTemp = string.Empty;
                        // GetSystemDataType maps the file's type name to the DataType value the
                        // send and response parsers switch on; a non-zero status fails the load.
                        if (IDMapParser.GetSystemDataType(ref dataTemp, ptemp.type) != 0)
                        {
                            // Error! 
                            throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");
                        }
                        tmpIDinfo.DataType = dataTemp;
                        // For the "User" type the member names from UserStruct are kept, while
                        // both parsers still encode and decode a User value as a single Int32.
                        if (dataTemp == "User")
                        {
                            tmpIDinfo.UserDataList = new List<string>();
                            foreach (string Name in ptemp.UserStruct)
                            {
                                tmpIDinfo.UserDataList.Add(Name);
                            }
                        }

                        // The index increases by one per parameter, so Add cannot collide and
                        // field order is exactly parameter order.
                        idDataDict.Add(idDataDictIndex, tmpIDinfo);
                        if (inputSplitter != string.Empty)
                        {
                            inputSplitter += ",";
                        }
                        // Example: Info values "a" then "b" give "a,b", because the first value
                        // gets no leading comma.
                        inputSplitter += ptemp.Info;
                        idDataDictIndex++;
                    }

                    ResponseDataInfo output_idTemp = new ResponseDataInfo();
                    Dictionary<int, CommandTypeInfo> outputDict = new Dictionary<int, CommandTypeInfo>();
                    // The response side mirrors the request side: echoBackSize sums num over
                    // ResParam, and the index restarts at 0 so response fields are also keyed from
                    // 0 upward.
                    int echoBackSize = 0;
                    idDataDictIndex = 0;
                    foreach (Param ptemp in idTemp.ResParam)
                    {
                        CommandTypeInfo tmpIDinfo = new CommandTypeInfo();
                        tmpIDinfo.CommandTypeInfoId = ptemp.Name;
                        tmpIDinfo.DataLength = ptemp.num;
                        echoBackSize += ptemp.num;
                        double doubleVal = 0.0;
                        if (ptemp.type != "String" && ptemp.type != "uchar8_km")// string or uchar8_km
                        {
                            if (double.TryParse(ptemp.min, style, culture, out doubleVal))
                            {
                                tmpIDinfo.DataMin = doubleVal;
                            }
                            else
                                throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");

                            doubleVal = 0.0;
                            if (double.TryParse(ptemp.max, style, culture, out doubleVal))
                            {
                                tmpIDinfo.DataMax = doubleVal;
                            }
                            else
                                throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");
                        }
                        else // data type is string
                        {
                            tmpIDinfo.DataMin = null;
                            tmpIDinfo.DataMax = null;
                        }

                        string dataTemp = string.Empty;
                        if (IDMapParser.GetSystemDataType(ref dataTemp, ptemp.type) != 0)
                        {
                            // Error! 
                            throw new ArgumentException("LoadCommandCapabilityFromFile:ReadIDMap Error!");
                        }
                        tmpIDinfo.DataType = dataTemp;
                        if (dataTemp == "User")
                        {
                            tmpIDinfo.UserDataList = new List<string>();
                            foreach (string Name in ptemp.UserStruct)
                            {
                                tmpIDinfo.UserDataList.Add(Name);
                            }
                        }

                        outputDict.Add(idDataDictIndex, tmpIDinfo);
                        if (outputRangeCode != string.Empty)
                        {
                            outputRangeCode += ",";
                        }
                        outputRangeCode += ptemp.Info;
                        idDataDictIndex++;
                    }
                    input_idTemp.NoOfData = idDataDict.Count();
                    // Order is prefixed with the block's own Info; for example, block Info "X"
                    // with parameter Infos "a" and "b" gives "X,a,b", and a block with no
                    // parameters gives "X,".
                    input_idTemp.Order = idTemp.Info + "," + inputSplitter;
                    input_idTemp.TotalLength = iTotalSize;
                    input_idTemp.SendDataId = idTemp.Id.ToString();
                    input_idTemp.DataCommandTypeInfo = idDataDict;
                    // Dictionary.Add throws if two blocks of one command share an Id, which ends
                    // the load with that exception.
                    InputFormatSub.Add(input_idTemp.SendDataId, input_idTemp);

                    output_idTemp.NoOfData = outputDict.Count();
                    output_idTemp.OrderRange = idTemp.Info + "," + outputRangeCode;
                    output_idTemp.TotalLength = echoBackSize;
                    output_idTemp.ResponseId = idTemp.Id.ToString();
                    output_idTemp.DataCommandTypeInfo = outputDict;
                    ResposeFormatSub.Add(output_idTemp.ResponseId, output_idTemp);
                    // Clearing here keeps the next block's strings from inheriting this block's
                    // Info values.
                    outputRangeCode = string.Empty;
                    inputSplitter = string.Empty;
                }

                InputFormat.SendDataFormat = InputFormatSub;
                InstCmd.InputParameters = InputFormat;
                ResposeFormat.ResponseFormat = ResposeFormatSub;
                InstCmd.OutputParameters = ResposeFormat;
                // A command is stored only after all of its blocks have been built without error.
                AllCommandD.Add(Command.Key, InstCmd);
            }

            return AllCommandD;
        }
    }
}
