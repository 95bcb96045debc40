/*
 * Sends instrument commands to the communication service through CommunicationCommProxy and turns
 * the replies into ResponseDictionary lists via RuleEngineInstrumentService.FormatOutputResponse.
 * Each path copies the id, command text and data types from the InstrumentCommand into a new
 * CommunicationCommand, calls the proxy, then formats the reply against the original instrument
 * command. Failures are caught and stored in ErrorMessage instead of being thrown: WebException
 * statuses map to fixed connect-failure, timeout or generic texts, and any other exception
 * supplies its message. The single-command paths return one entry, while the batch path returns
 * the main command's entry followed by one entry per post command.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Selretec.CommunicationProxy;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngineProxy
{
    public static class RuleEngineCommunicationService
    {
        /// <summary>
        /// Wraps the single result of CallCommunicationService in a one-element list; because that
        /// helper catches its own failures, the list holds one entry even when the call fails, with
        /// the problem in ErrorMessage.
        /// </summary>
        public static List<ResponseDictionary> GetResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();
           
            ResponseDictionary responseDictionary = CallCommunicationService(userIdentity, instrumentCommand, rulesInputValue);
            resultantListResponseDictionary.Add(responseDictionary);
           
            return resultantListResponseDictionary;
        }

        /// <summary>
        /// Returns the batch helper's list directly; the empty list created first is replaced
        /// straight away.
        /// </summary>
        public static List<ResponseDictionary> GetBatchResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();
            resultantListResponseDictionary = CallBatchCommunicationService(userIdentity, instrumentCommand, rulesInputValue);   
            return resultantListResponseDictionary;
        }

        /// <summary>
        /// Follows the same flow as the single-command path but calls
        /// CommunicationCommProxy.GetInstrumentInfo, has no IDS_MS_COM_ERR check, and always
        /// returns a one-element list.
        /// </summary>
        public static List<ResponseDictionary> GetInstrumentInfo(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();
            ResponseDictionary responseDictionary = new ResponseDictionary();
            try
            {
                // The id and command text are echoed into the response first, so an error entry
                // created before formatting still shows which command failed.
                responseDictionary.CommandId = instCmd.CommandId;
                responseDictionary.Command = instCmd.Command;

                CommunicationCommand communicationCommand = new CommunicationCommand();
                communicationCommand.CommandId = instCmd.CommandId;
                communicationCommand.Command = instCmd.Command;
                communicationCommand.CommandDataType = instCmd.CommandDataType;
                communicationCommand.ResponseDataType = instCmd.ResponseDataType;

                communicationCommand = CommunicationCommProxy.GetInstrumentInfo(communicationCommand, userIdentity);
                // On success the formatted response replaces the echoed entry entirely.
                responseDictionary = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd, communicationCommand, rulesInputValue);
            }
             catch (WebException exx)
            {
                // Only the WebException status chooses the text; the exception's own message is
                // not carried into ErrorMessage.
                if (exx.Status.Equals(WebExceptionStatus.ConnectFailure))
                {
                    responseDictionary.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                }
                else if (exx.Status.Equals(WebExceptionStatus.Timeout))
                {
                    responseDictionary.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                }
                else
                {
                    responseDictionary.ErrorMessage = "Communication Service WebException : Unable to connect - ";
                }
            }
            catch (Exception ex)
            {
                // Any other failure surfaces as its message, including the ArgumentException that
                // FormatOutputResponse throws for missing output parameters or for an error
                // reported in the reply.
                responseDictionary.ErrorMessage = ex.Message;
            }
            resultantListResponseDictionary.Add(responseDictionary);
            return resultantListResponseDictionary;
        }

        /// <summary>
        /// Sends the main command together with its post commands in one BatchExecute call, then
        /// formats the main reply and each post-command reply into a list in that order. Unlike the
        /// single path, the starting entry has no CommandId set, so a failure before the first
        /// success gives an error entry with no command label.
        /// </summary>
        private static List<ResponseDictionary> CallBatchCommunicationService(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();
            ResponseDictionary responseDictionary = new ResponseDictionary();
            try
            {
                CommunicationCommand communicationCmd = new CommunicationCommand();

                communicationCmd.CommandId = instCmd.CommandId;
                communicationCmd.Command = instCmd.Command;
                communicationCmd.CommandDataType = instCmd.CommandDataType;
                communicationCmd.ResponseDataType = instCmd.ResponseDataType;

                // Post commands are copied only when present; a null or empty list leaves the
                // request's PostCommands as the new CommunicationCommand has it.
                if (instCmd.PostCommands !=null && instCmd.PostCommands.Count>0)
                {
                    communicationCmd.PostCommands = new List<CommunicationCommand>();
                    foreach (InstrumentCommand insttCmd in instCmd.PostCommands)
                    {
                        CommunicationCommand communicationCmddd = new CommunicationCommand();
                        communicationCmddd.CommandId = insttCmd.CommandId;
                        communicationCmddd.Command = insttCmd.Command;
                        communicationCmddd.CommandDataType = insttCmd.CommandDataType;
                        communicationCmddd.ResponseDataType = insttCmd.ResponseDataType;
                        communicationCmd.PostCommands.Add(communicationCmddd);
                    }
                }
                
                communicationCmd = CommunicationCommProxy.BatchExecute(communicationCmd, userIdentity);
                responseDictionary = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd, communicationCmd, rulesInputValue);
                resultantListResponseDictionary.Add(responseDictionary);

                // Reply post command i is formatted against request post command i, so the two
                // lists are paired by position.
                if (communicationCmd.PostCommands != null && communicationCmd.PostCommands.Count > 0)
                {
                    for (int i = 0; i < communicationCmd.PostCommands.Count; i++)
                    {
                        // Example: a main command with two post commands yields three entries; if
                        // formatting the second post reply fails, the fresh entry made here
                        // receives the error, so the list still has three entries: main, first
                        // post, error.
                        responseDictionary = new ResponseDictionary();
                        responseDictionary = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd.PostCommands[i], communicationCmd.PostCommands[i], rulesInputValue);
                        resultantListResponseDictionary.Add(responseDictionary);
                    }
                }
            }
            catch (WebException exx)
            {
                if (exx.Status.Equals(WebExceptionStatus.ConnectFailure))
                {
                    responseDictionary.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                }
                else if (exx.Status.Equals(WebExceptionStatus.Timeout))
                {
                    responseDictionary.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                }
                else
                {
                    responseDictionary.ErrorMessage = "Communication Service WebException : Unable to connect - ";
                }
                // The error entry is appended after any entries that already succeeded, so callers
                // get partial results followed by one failure entry.
                resultantListResponseDictionary.Add(responseDictionary);
            }
            catch (Exception ex)
            {
                responseDictionary.ErrorMessage = ex.Message;
                resultantListResponseDictionary.Add(responseDictionary);
            }
            return resultantListResponseDictionary;
        }

        /// <summary>
        /// Sends one command through CommunicationCommProxy.Execute and formats the reply;
        /// exceptions raised inside the try become ErrorMessage on the returned entry.
        /// </summary>
        private static ResponseDictionary CallCommunicationService(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            ResponseDictionary responseDictionary = new ResponseDictionary();
            try
            {
                responseDictionary.CommandId = instCmd.CommandId;
                responseDictionary.Command = instCmd.Command;

                CommunicationCommand communicationCmd = new CommunicationCommand();

                communicationCmd.CommandId = instCmd.CommandId;
                communicationCmd.Command = instCmd.Command;
                communicationCmd.CommandDataType = instCmd.CommandDataType;
                communicationCmd.ResponseDataType = instCmd.ResponseDataType;
                communicationCmd = CommunicationCommProxy.Execute(communicationCmd, userIdentity);

                // The RuleEngineCommException thrown here is caught by the general catch below, so
                // the caller sees it only as ErrorMessage taken from its Message;
                // RuleEngineDeviceResponseService looks for IDS_MS_COM_ERR there and rethrows.
                if (!string.IsNullOrEmpty(communicationCmd.ErrorMessage) && communicationCmd.ErrorMessage == "IDS_MS_COM_ERR")
                {
                    throw new RuleEngineCommException("IDS_MS_COM_ERR") { ErrorCode = "IDS_MS_COM_ERR" };
                }

                responseDictionary = RuleEngineInstrumentService.FormatOutputResponse(userIdentity, instCmd, communicationCmd, rulesInputValue);
            }
            catch (WebException exx)
            {
                if (exx.Status.Equals(WebExceptionStatus.ConnectFailure))
                {
                    responseDictionary.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                }
                else if (exx.Status.Equals(WebExceptionStatus.Timeout))
                {
                    responseDictionary.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                }
                else
                {
                    responseDictionary.ErrorMessage = "Communication Service WebException : Unable to connect - ";
                }
            }
            catch (Exception ex)
            {
                responseDictionary.ErrorMessage = ex.Message;
            }
            return responseDictionary;
        }
    }
}
