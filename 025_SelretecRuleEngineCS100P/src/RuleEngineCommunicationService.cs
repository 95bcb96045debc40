using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;
using System.Threading;
using Selretec.RuleEngine;
using Selretec.CommunicationProxy;
using Selretec.Utilities;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Provides various communication service to IRule Engine
    /// </summary>
    public static class RuleEngineCommunicationService
    {
        /// <summary>
        /// Returns the single command response sync
        /// </summary>
        /// <param name="userIdentity"> The user identity detail</param>
        /// <param name="instrumentCommand"> The instrument command</param>
        /// <param name="rulesInputValue"> The rules input value </param>
        /// <returns>The response of the command </returns>
        public static List<ResponseDictionary> GetResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            // Always returns a list of exactly one response, which holds either data or an
            // ErrorMessage.
            List<ResponseDictionary> batchResDict = new List<ResponseDictionary>();
            ResponseDictionary resDict1 = CallCommunicationService(userIdentity, instrumentCommand, rulesInputValue);
            batchResDict.Add(resDict1);
            return batchResDict;
        }

        /// <summary>
        /// Returns the batch command response sync
        /// </summary>
        /// <param name="userIdentity"> The user identity detail</param>
        /// <param name="instrumentCommand"> The instrument command</param>
        /// <param name="rulesInputValue"> The rules input value </param>
        /// <returns>The response of the command </returns>
        public static List<ResponseDictionary> GetBatchResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> batchResDict = new List<ResponseDictionary>();
            batchResDict = CallBatchCommunicationService(userIdentity, instrumentCommand, rulesInputValue);
            return batchResDict;
        }

        /// <summary>
        /// Gets the BatchCommunication response from the Communication Layer.
        /// All exceptions of the Communication calls are captured and hence
        /// do NOT expect any exceptions from the  communicationCommProxy call
        /// </summary>
        /// <param name="userIdentity">The parameter user identity class</param>
        /// <param name="instCmd">The command to be executed through communication</param>
        /// <returns>Response from the communication layer</returns>
        private static List<ResponseDictionary> CallBatchCommunicationService(UserIdentity userIdentity,
                                                                             InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> batchResponseDict = new List<ResponseDictionary>();
            ResponseDictionary resDict = new ResponseDictionary();

            try
            {
                CommunicationCommand resCommunicationCmd = new CommunicationCommand();
                resCommunicationCmd.CommandId = instCmd.CommandId;
                resCommunicationCmd.Command = instCmd.Command;
                resCommunicationCmd.CommandDataType = instCmd.CommandDataType;
                resCommunicationCmd.ResponseDataType = instCmd.ResponseDataType;
                // Copies post commands only when present, so an empty list stays null on the
                // outgoing command.
                if (instCmd.PostCommands != null && instCmd.PostCommands.Count > 0)
                {
                    resCommunicationCmd.PostCommands = new List<CommunicationCommand>();
                    foreach (var post in instCmd.PostCommands)
                    {
                        CommunicationCommand post1 = new CommunicationCommand();
                        post1.CommandId = post.CommandId;
                        post1.Command = post.Command;
                        post1.CommandDataType = post.CommandDataType;
                        post1.ResponseDataType = post.ResponseDataType;
                        resCommunicationCmd.PostCommands.Add(post1);
                    }
                }
                resCommunicationCmd = CommunicationCommProxy.BatchExecute(resCommunicationCmd, userIdentity);
                resDict = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd, resCommunicationCmd, rulesInputValue);
                batchResponseDict.Add(resDict);
                if (resCommunicationCmd.PostCommands != null && resCommunicationCmd.PostCommands.Count > 0)
                {
                    // Pairs each returned post command with instCmd.PostCommands by index, which
                    // assumes the proxy keeps their order and count.
                    for (int i = 0; i < resCommunicationCmd.PostCommands.Count; i ++)
                    {
                        resDict = new ResponseDictionary();
                        resDict.CommandId = instCmd.PostCommands[i].CommandId;
                        resDict.Command = instCmd.PostCommands[i].Command;
                        resDict = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd.PostCommands[i], resCommunicationCmd.PostCommands[i], rulesInputValue);
                        batchResponseDict.Add(resDict);
                    }
                }
            }
            catch (System.Net.WebException webex)
            {
                // Only ConnectFailure and Timeout get distinct messages. Every other WebException
                // status shares one generic message.
                if (webex.Status.Equals(System.Net.WebExceptionStatus.ConnectFailure))
                {
                    resDict.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                }
                else if (webex.Status.Equals(System.Net.WebExceptionStatus.Timeout))
                {
                    resDict.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                }
                else
                {
                    resDict.ErrorMessage = "Communication Service WebException : Unable to connect - ";
                }
                batchResponseDict.Add(resDict);
            }
            catch (Exception ex)
            {
                resDict.ErrorMessage = ex.Message;
                batchResponseDict.Add(resDict);
            }
            return batchResponseDict;
        }
        /// <summary>
        /// Gets the response from the Communication Layer.
        /// All exceptions of the Communication calls are captured and hence
        /// do NOT expect any exceptions from the  communicationCommProxy call
        /// </summary>
        /// <param name="userIdentity">The parameter user identity class</param>
        /// <param name="instCmd">The command to be executed through communication</param>
        /// <returns>Response from the communication layer</returns>
        private static ResponseDictionary CallCommunicationService(UserIdentity userIdentity,
                                                                             InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            ResponseDictionary resDict = new ResponseDictionary();

            try
            {
                resDict.CommandId = instCmd.CommandId;
                resDict.Command = instCmd.Command;
                CommunicationCommand resCommunicationCmd = new CommunicationCommand();
                resCommunicationCmd.CommandId = instCmd.CommandId;
                resCommunicationCmd.Command = instCmd.Command;
                resCommunicationCmd.CommandDataType = instCmd.CommandDataType;
                resCommunicationCmd.ResponseDataType = instCmd.ResponseDataType;
                resCommunicationCmd = CommunicationCommProxy.Execute(resCommunicationCmd, userIdentity);
                // Turns the proxy's IDS_MS_COM_ERR error text into an exception, which the general
                // catch below turns back into ErrorMessage "IDS_MS_COM_ERR".
                if ((!string.IsNullOrEmpty(resCommunicationCmd.ErrorMessage)) && (resCommunicationCmd.ErrorMessage == "IDS_MS_COM_ERR"))
                {
                    RuleEngineCommException ex = new RuleEngineCommException("IDS_MS_COM_ERR");
                    ex.ErrorCode = "IDS_MS_COM_ERR";
                    throw ex;
                }

                // Replaces resDict, so CommandId and Command come from FormatOutputResponse from
                // here on.
                resDict = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd, resCommunicationCmd, rulesInputValue);
            }
            catch (System.Net.WebException webex)
            {
                if (webex.Status.Equals(System.Net.WebExceptionStatus.ConnectFailure))
                {
                    resDict.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                }
                else if (webex.Status.Equals(System.Net.WebExceptionStatus.Timeout))
                {
                    resDict.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                }
                else
                {
                    resDict.ErrorMessage = "Communication Service WebException : Unable to connect - ";
                }
            }
            catch (Exception ex)
            {
                resDict.ErrorMessage = ex.Message;
            }
            return resDict;
        }
	}
}
