/*
 * Runs instrument commands for the rule engine and gathers their responses into a list the caller
 * owns. Each execute method first asks RuleEngineInstrumentService for the command definition. It
 * then sends the command through RuleEngineCommunicationService when the configuration says
 * communication is stand-alone, or through RuleEngineQueueService otherwise, and appends what
 * comes back to outputResponseDict in call order. The other helpers build and reshape the
 * string-keyed input dictionaries passed as rulesInputValue: they pick named settings, nest them
 * under a command and an id, add or clear entries, and lay input values over the last response.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Holds no fields, so state between calls lives only in the lists and dictionaries that
    /// callers pass in.
    /// </summary>
    public static class DeviceResponseService
    {
        /// <summary>
        /// Gets one response and throws RuleEngineCommException, with the error message as both
        /// message and ErrorCode, when the response has an error message and its ResponseCode does
        /// not start with ER. Otherwise the response is appended to outputResponseDict and
        /// returned. Responses whose code starts with ER are appended like any other, so callers
        /// still have to check the code.
        /// </summary>
        public static ResponseDictionary ExecuteCommandTerminateIfError(string commandID, UserIdentity userIdentity, ref List<ResponseDictionary> outputResponseDict, Dictionary<string, object> rulesInputValue = null)
        {
            // Exception Occurs Based On Communication Error or Response Data Error.

            ResponseDictionary responseDictionary = GetSingleCommandResponse(userIdentity, commandID, rulesInputValue);

            // ToString needs the ResponseCode entry to exist and be non-null, or this line throws
            // before anything is appended.
            string responseCode = responseDictionary.Response["ResponseCode"].ToString();

            if (!responseCode.StartsWith("ER") && !string.IsNullOrEmpty(responseDictionary.ErrorMessage))
            {
                throw new RuleEngineCommException(responseDictionary.ErrorMessage)
                { ErrorCode = responseDictionary.ErrorMessage };
            }

            // Appending comes after the error check, so a response that causes a throw never
            // reaches the output list.
            UpdateResponse(responseDictionary, ref outputResponseDict);

            return responseDictionary;
        }

        /// <summary>
        /// Follows the same path as ExecuteCommandTerminateIfError without the error check:
        /// whatever GetSingleCommandResponse returns, including null when no response came back, is
        /// appended and returned.
        /// </summary>
        public static ResponseDictionary ExecuteCommand(string commandID, UserIdentity userIdentity, ref List<ResponseDictionary> outputResponseDict, Dictionary<string, object> rulesInputValue = null)
        {
            // Exception Occurs Based On Communication Error or Response Data Error.
            // ResponseCode를 직접 확인해야 합니다.( 예) if (responseDict["ResponseCode"].ToString().StartsWith("ER"))

            ResponseDictionary responseDictionary = GetSingleCommandResponse(userIdentity, commandID, rulesInputValue);

            UpdateResponse(responseDictionary, ref outputResponseDict);
            return responseDictionary;
        }

        /// <summary>
        /// Returns the whole batch list, and the caller's output list receives the same items in
        /// the same order.
        /// </summary>
        public static List<ResponseDictionary> ExecuteBatchCommand(string commandID, UserIdentity userIdentity, ref List<ResponseDictionary> outputResponseDict, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> responseDictionaryList = GetBatchCommandResponse(userIdentity, commandID, rulesInputValue);

            // GetBatchCommandResponse returns null when no responses came back, so nothing is
            // appended then.
            if (responseDictionaryList != null)
                UpdateResponse(responseDictionaryList, ref outputResponseDict);
            return responseDictionaryList;
        }

        /// <summary>
        /// Wraps one block of input values under its id and appends it to inputParameterLst; ids
        /// are not checked, so the same id can appear more than once.
        /// </summary>
        public static void UpdateInputParameterList(string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<InputParameter> inputParameterLst)
        {
            InputParameter inputParameter = new InputParameter();
            inputParameter.InputParameterId = inputParamBlockId;
            inputParameter.InputParameterDict = inputParamDict;
            inputParameterLst.Add(inputParameter);
        }

        /// <summary>
        /// Resolves commandID to an InstrumentCommand, sends it over the configured transport, and
        /// returns the first response, or null when the list is null or empty.
        /// </summary>
        public static ResponseDictionary GetSingleCommandResponse(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue = null)
        {
            // Exception Occurs Based On Communication Error
            InstrumentCommand rtInstCmd = new InstrumentCommand(); ;

            List<ResponseDictionary> responseDictionaryList = new List<ResponseDictionary>();

            rtInstCmd = RuleEngineInstrumentService.GetInstrumentCommand(userIdentity, commandID, rulesInputValue);

            // A failed lookup comes back as ErrorMessage rather than as an exception, so it
            // becomes an ArgumentException here, before anything is sent.
            if (!string.IsNullOrEmpty(rtInstCmd.ErrorMessage))
            {
                throw new System.ArgumentException(rtInstCmd.ErrorMessage);
            }

            // Both transports return a list, and this method uses only its first item.
            if (ConfigurationHelper.IsCommunicationStandAlone())
            {
                responseDictionaryList = RuleEngineCommunicationService.GetResponse(userIdentity, rtInstCmd, rulesInputValue);
            }
            else
            {
                responseDictionaryList = RuleEngineQueueService.GetResponse(userIdentity, rtInstCmd, rulesInputValue);
            }

            if (responseDictionaryList == null || responseDictionaryList.Count <= 0)
            {             
               return null;
            }
            
            // Only the exact code IDS_MS_COM_ERR is raised as a communication exception; any other
            // error message stays on the response for the caller to handle.
            if (!string.IsNullOrEmpty(responseDictionaryList.First().ErrorMessage) && responseDictionaryList.First().ErrorMessage == "IDS_MS_COM_ERR")
            {
                throw new RuleEngineCommException("IDS_MS_COM_ERR")
                { ErrorCode = "IDS_MS_COM_ERR" };
            }

            return responseDictionaryList.First();
        }

        /// <summary>
        /// Uses the same lookup and transport choice as GetSingleCommandResponse but keeps the full
        /// list and skips the IDS_MS_COM_ERR check, so errors stay in each item's ErrorMessage.
        /// </summary>
        public static List<ResponseDictionary> GetBatchCommandResponse(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue = null)
        {
            // Exception Occurs Based On Communication Error
            InstrumentCommand rtInstCmd = new InstrumentCommand(); ;

            List<ResponseDictionary> responseDictionaryList = new List<ResponseDictionary>();

            rtInstCmd = RuleEngineInstrumentService.GetInstrumentCommand(userIdentity, commandID, rulesInputValue);

            if (!string.IsNullOrEmpty(rtInstCmd.ErrorMessage))
            {
                throw new System.ArgumentException(rtInstCmd.ErrorMessage);
            }

            if (ConfigurationHelper.IsCommunicationStandAlone())
            {
                responseDictionaryList = RuleEngineCommunicationService.GetBatchResponse(userIdentity, rtInstCmd, rulesInputValue);
            }
            else
            {
                responseDictionaryList = RuleEngineQueueService.GetBatchResponse(userIdentity, rtInstCmd, rulesInputValue);
            }

            // An empty list becomes null, and ExecuteBatchCommand relies on that to skip
            // appending.
            if (responseDictionaryList == null || responseDictionaryList.Count <= 0)
            {
                return null;
            }
            
            return responseDictionaryList;
        }

        /// <summary>
        /// Both overloads only append, and the ref list is never reassigned, so the caller must
        /// pass an existing list.
        /// </summary>
        public static void UpdateResponse(ResponseDictionary responseDictionary, ref List<ResponseDictionary> outputResponseDict)
        {
            outputResponseDict.Add(responseDictionary);
        }

        public static void UpdateResponse(List<ResponseDictionary> listResponseDictionary, ref List<ResponseDictionary> outputResponseDict)
        {
            outputResponseDict.AddRange(listResponseDictionary);
        }

        /// <summary>
        /// Copies into a new dictionary only the names in paramNameList that exist in settingData,
        /// skipping missing names. For example, names [A, B, C] against {A:1, C:3} give {A:1, C:3},
        /// while against {D:4} nothing matches and the method throws. A name that is listed twice
        /// and present throws on the second Add.
        /// </summary>
        public static Dictionary<string, object> ExtractionSettingData(List<string> paramNameList, Dictionary<string, object> settingData)
        {
            Dictionary<string, object> inputData = new Dictionary<string, object>();

            foreach(string param in paramNameList)                        
            {   
                if(settingData.ContainsKey(param))
                {
                    inputData.Add(param, settingData[param]);
                }
            }

            if(inputData.Count <= 0)
            {
                throw new Exception("ExtractionSettingData is Error! Param is No Data)");
            }

            return inputData;
        }

        /// <summary>
        /// Builds {commandID: {ID: [values]}}, keeping the values of inputSetting in enumeration
        /// order and dropping their keys. For example, CMD, 1 and {a:"x", b:["y","z"]} give {CMD:
        /// {1: ["x", ["y","z"]]}}. A value that is not a string or string[] throws.
        /// </summary>
        public static Dictionary<string, object> FormatInputData(string commandID, string ID, Dictionary<string, object> inputSetting)
        {
            Dictionary<string, object> listInput = new Dictionary<string, object>();
            Dictionary<string, List<object>> commandInput = new Dictionary<string, List<object>>();
            List<object> commandParam = new List<object>();

            foreach (var item in inputSetting)
            {
                if (item.Value.GetType() == typeof(string) || item.Value.GetType() == typeof(string[]))
                {
                    commandParam.Add(item.Value);
                }
                else
                {
                    throw new Exception("inputSetting is ErrorDataType(not string or string[]");
                }
            }

            commandInput.Add(ID, commandParam);
            listInput.Add(commandID, commandInput);

            return listInput;
        }

        /// <summary>
        /// Adds one entry to the caller's dictionary in place and returns that same instance; Add
        /// throws if paramName is already present.
        /// </summary>
        public static Dictionary<string, object> SettingInputData(string paramName, object param, Dictionary<string, object> inputSetting)
        {            
            if (param.GetType() == typeof(string) || param.GetType() == typeof(string[]))
            {
                inputSetting.Add(paramName, param);
            }
            else
            {
                throw new Exception("param is ErrorDataType(not string or string[]");
            }

            return inputSetting;
        }

        /// <summary>
        /// Empties the caller's dictionary in place and returns the same instance, so it can be
        /// filled again through SettingInputData.
        /// </summary>
        public static Dictionary<string, object> ClearInputData(Dictionary<string, object> inputSetting)
        {
            inputSetting.Clear();

            return inputSetting;
        }

        /// <summary>
        /// Starts from a copy of the last response's Response map and overwrites only the keys that
        /// inputSetting also has; keys found only in inputSetting are ignored. For example,
        /// {ResponseCode:OK, Temp:20} with {Temp:25, X:1} gives {ResponseCode:OK, Temp:25}. The
        /// result is empty when the list is null or empty or when the last response has an error
        /// message.
        /// </summary>
        public static Dictionary<string, object> GetReplaceResponseData(Dictionary<string, object> inputSetting, List<ResponseDictionary> lstResponseDictionary)
        {
            ResponseDictionary responseData = lstResponseDictionary != null ? lstResponseDictionary.LastOrDefault() : null;
            Dictionary<string, object> replaceResponseData = new Dictionary<string, object>();

            try
            {
                if (lstResponseDictionary != null
                    && lstResponseDictionary.Count > 0
                    && string.IsNullOrEmpty(responseData.ErrorMessage))
                {
                    foreach (var item in responseData.Response)
                    {
                        replaceResponseData.Add(item.Key, item.Value);
                    }

                    foreach (var item in inputSetting)
                    {
                        if (replaceResponseData.ContainsKey(item.Key))
                        {
                            replaceResponseData[item.Key] = item.Value;
                        }
                    }
                }
            }
            catch
            {
                // Any failure while copying is rethrown as this one generic exception, without the
                // original attached as an inner exception.
                throw new Exception(" param not found.(GetReplaceResponseData)");
            }

            return replaceResponseData;
        }
    }
}
