/*
 * Turns a command code into instrument responses. Each entry point fetches the InstrumentCommand
 * definition from RuleEngineInstrumentService, throws ArgumentException if that lookup reported an
 * error, and then sends the command either to RuleEngineCommunicationService or to
 * RuleEngineQueueService, depending on ConfigurationHelper.IsCommunicationStandAlone(). The
 * single-command methods return the first entry or null, and two of them turn an IDS_MS_COM_ERR
 * error entry into a RuleEngineCommException. The remaining helpers build InputParameter blocks
 * and add results to a caller-owned list; the single-entry UpdateResultantResponse also records
 * each response in RuleEngineContext.ResponseDictionaryService.
 */
using Selretec.ContextServices;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.RuleEngineProxy
{
    public static class RuleEngineDeviceResponseService
    {
        public static void LoadDebugger()
        {
        }

        /// <summary>
        /// Both arguments are stored as given, and either may be null.
        /// </summary>
        public static Selretec.Rest.DTO.InputParameter FillInputParameter(string inputParamBlockId = null, Dictionary<string, object> inputParamDict = null)
        {
            Selretec.Rest.DTO.InputParameter inputParameterBlock = new InputParameter();
            inputParameterBlock.InputParameterId = inputParamBlockId;
            inputParameterBlock.InputParameterDict = inputParamDict;
            return inputParameterBlock;
        }

        /// <summary>
        /// Creates the list when it is null, so callers must keep the returned list; a list that
        /// already exists is changed in place and returned.
        /// </summary>
        public static List<Selretec.Rest.DTO.InputParameter> UpdateInputParameterList(Selretec.Rest.DTO.InputParameter inputParameter, List<Selretec.Rest.DTO.InputParameter> listInputParameter)
        {
            if (listInputParameter == null)
                listInputParameter = new List<Selretec.Rest.DTO.InputParameter>();

            listInputParameter.Add(inputParameter);
            return listInputParameter;
        }

        /// <summary>
        /// Same steps as GetSingleCommandResponse: look up the command, send it on the configured
        /// route, check for IDS_MS_COM_ERR and return the first entry.
        /// </summary>
        public static ResponseDictionary GetResponseForNewInstrument(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue = null)
        {
            InstrumentCommand instrumentCommand = new InstrumentCommand();
            List<ResponseDictionary> listResponseDictionary = new List<ResponseDictionary>();

            instrumentCommand = RuleEngineInstrumentService.GetInstrumentCommand(userIdentity, commandID, rulesInputValue);

            // A failed lookup comes back as an InstrumentCommand with ErrorMessage set rather than
            // as an exception, so it is turned into one here before anything is sent.
            if (!string.IsNullOrEmpty(instrumentCommand.ErrorMessage))
            {
                throw new ArgumentException(instrumentCommand.ErrorMessage);
            }

            // In standalone mode the communication service is called directly; otherwise the
            // command goes to RuleEngineQueueService.
            if (ConfigurationHelper.IsCommunicationStandAlone())
            {
                listResponseDictionary = RuleEngineCommunicationService.GetResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            else
            {
                listResponseDictionary = RuleEngineQueueService.GetResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            if (listResponseDictionary != null && listResponseDictionary.Count > 0)
            {
                // Only the exact text IDS_MS_COM_ERR is raised as an exception; any other error
                // entry is returned to the caller as data.
                if ((!string.IsNullOrEmpty(listResponseDictionary.First().ErrorMessage)) && (listResponseDictionary.First().ErrorMessage == "IDS_MS_COM_ERR"))
                {
                    throw new RuleEngineCommException("IDS_MS_COM_ERR") { ErrorCode = "IDS_MS_COM_ERR" };
                }
                return listResponseDictionary.First();
            }
            return null;
        }

        /// <summary>
        /// Resolves commandID to a command, sends it on the configured route and returns the first
        /// response, raising RuleEngineCommException for IDS_MS_COM_ERR.
        /// </summary>
        public static ResponseDictionary GetSingleCommandResponse(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue=null)
        {
            InstrumentCommand instrumentCommand = new InstrumentCommand();
            List<ResponseDictionary> listResponseDictionary = new List<ResponseDictionary>();

            instrumentCommand = RuleEngineInstrumentService.GetInstrumentCommand(userIdentity, commandID, rulesInputValue);

            if (!string.IsNullOrEmpty(instrumentCommand.ErrorMessage))
            {
                throw new ArgumentException(instrumentCommand.ErrorMessage);
            }

            if (ConfigurationHelper.IsCommunicationStandAlone())
            {
                listResponseDictionary = RuleEngineCommunicationService.GetResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            else
            {
                listResponseDictionary = RuleEngineQueueService.GetResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            if (listResponseDictionary != null && listResponseDictionary.Count > 0)
            {
                if ((!string.IsNullOrEmpty(listResponseDictionary.First().ErrorMessage)) && (listResponseDictionary.First().ErrorMessage == "IDS_MS_COM_ERR"))
                {
                    throw new RuleEngineCommException("IDS_MS_COM_ERR") { ErrorCode = "IDS_MS_COM_ERR" };
                }
                return listResponseDictionary.First();
            }
            return null;
        }
        /// <summary>
        /// Reads instrument identification, choosing the command code from the user's
        /// ComInstrumentType.
        /// </summary>
        public static ResponseDictionary GetInstrumentInfo(UserIdentity userIdentity, Dictionary<string, object> rulesInputValue = null)
        {
            InstrumentCommand instrumentCommand = new InstrumentCommand();
            List<ResponseDictionary> listResponseDictionary = new List<ResponseDictionary>();

            string commandCode = "IdentificationRead";
            // Example: ComInstrumentType "New" selects INIG, while null, empty or any other value
            // keeps IdentificationRead; the comparison is case-sensitive.
            if (!string.IsNullOrEmpty(userIdentity.ComInstrumentType) && userIdentity.ComInstrumentType == "New")
                commandCode = "INIG"; 

            instrumentCommand = RuleEngineInstrumentService.GetInstrumentCommand(userIdentity, commandCode, rulesInputValue);

            if (!string.IsNullOrEmpty(instrumentCommand.ErrorMessage))
            {
                throw new ArgumentException(instrumentCommand.ErrorMessage);
            }

            // In standalone mode this uses the communication service's GetInstrumentInfo instead
            // of GetResponse. No IDS_MS_COM_ERR check follows, so that error comes back inside the
            // returned entry.
            if (ConfigurationHelper.IsCommunicationStandAlone())
            {
                listResponseDictionary = RuleEngineCommunicationService.GetInstrumentInfo(userIdentity, instrumentCommand, rulesInputValue);
            }
            else
            {
                listResponseDictionary = RuleEngineQueueService.GetResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            if (listResponseDictionary != null && listResponseDictionary.Count > 0)
            {
                return listResponseDictionary.First();
            }
            return null;
        }

        /// <summary>
        /// Returns every batch entry with the main command first. Error entries from the
        /// communication route are returned as data rather than thrown, and an empty result becomes
        /// null.
        /// </summary>
        public static List<ResponseDictionary> GetBatchCommandResponse(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue = null)
        {
            InstrumentCommand instrumentCommand = new InstrumentCommand();
            List<ResponseDictionary> listResponseDictionary = new List<ResponseDictionary>();

            instrumentCommand = RuleEngineInstrumentService.GetInstrumentCommand(userIdentity, commandID, rulesInputValue);

            if (!string.IsNullOrEmpty(instrumentCommand.ErrorMessage))
            {
                throw new ArgumentException(instrumentCommand.ErrorMessage);
            }


            if (ConfigurationHelper.IsCommunicationStandAlone())
            {
                listResponseDictionary = RuleEngineCommunicationService.GetBatchResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            else
            {
                listResponseDictionary = RuleEngineQueueService.GetBatchResponse(userIdentity, instrumentCommand, rulesInputValue);
            }
            if (listResponseDictionary != null && listResponseDictionary.Count > 0)
            {
                return listResponseDictionary;
            }
            return null;
        }

        /// <summary>
        /// A response carrying an error throws, with the error text used as both message and
        /// ErrorCode, so it is never stored or added; otherwise it is recorded through SetResponse
        /// before it is appended.
        /// </summary>
        public static List<ResponseDictionary> UpdateResultantResponse(ResponseDictionary responseDictionary, List<ResponseDictionary> resultantListResponseDictionary)
        {

            if (!string.IsNullOrEmpty(responseDictionary.ErrorMessage))
            {
                throw new RuleEngineCommException(responseDictionary.ErrorMessage) { ErrorCode = responseDictionary.ErrorMessage };
            }
            RuleEngineContext.ResponseDictionaryService.SetResponse(responseDictionary);
            resultantListResponseDictionary.Add(responseDictionary);
            return resultantListResponseDictionary;
        }
        /// <summary>
        /// Appends without the error check or SetResponse of the single-entry overload; neither
        /// list may be null.
        /// </summary>
        public static List<ResponseDictionary> UpdateResultantResponse(List<ResponseDictionary> listResponseDictionary, List<ResponseDictionary> resultantListResponseDictionary)
        {
            resultantListResponseDictionary.AddRange(listResponseDictionary);
            return resultantListResponseDictionary;
        }
    }
}
