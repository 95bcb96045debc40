/*
 * Queue-route counterpart of RuleEngineCommunicationService, with the same public method shapes.
 * Its helpers build ResponseDictionary entries that hold only the command id and text: one entry
 * for a single command, or, for a batch, one for the main command followed by one per post
 * command. The single path throws ArgumentException when its entry carries an error, while the
 * batch path returns error entries inside the list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.RuleEngineProxy
{
    public static class RuleEngineQueueService
    {
        /// <summary>
        /// Throws instead of returning an error entry, unlike the communication route's
        /// GetResponse; on success the list has exactly one entry.
        /// </summary>
        public static List<ResponseDictionary> GetResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();

            ResponseDictionary responseDictionary = CallQueueService(userIdentity, instrumentCommand, rulesInputValue);
            if (!string.IsNullOrEmpty(responseDictionary.ErrorMessage))
            {
                throw new ArgumentException(responseDictionary.ErrorMessage);
            }
            resultantListResponseDictionary.Add(responseDictionary);
            return resultantListResponseDictionary;
        }

        public static List<ResponseDictionary> GetBatchResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();
            resultantListResponseDictionary = CallBatchQueueService(userIdentity, instrumentCommand, rulesInputValue);
            return resultantListResponseDictionary;
        }

        /// <summary>
        /// The try only copies two properties, so a null instCmd, for example, reaches the general
        /// catch, and that exception's message becomes ErrorMessage.
        /// </summary>
        private static ResponseDictionary CallQueueService(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            ResponseDictionary responseDictionary = new ResponseDictionary();
            try
            {
                responseDictionary.CommandId = instCmd.CommandId;
                responseDictionary.Command = instCmd.Command;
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

        /// <summary>
        /// Builds entries in request order, the main command and then each post command, so when no
        /// exception occurs index 0 is the main command.
        /// </summary>
        private static List<ResponseDictionary> CallBatchQueueService(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> resultantListResponseDictionary = new List<ResponseDictionary>();
            ResponseDictionary responseDictionary = new ResponseDictionary();
            try
            {
                responseDictionary.CommandId = instCmd.CommandId;
                responseDictionary.Command = instCmd.Command;
                // The main entry is added before the post commands are walked, so a failure
                // partway through still leaves the earlier entries in the list.
                resultantListResponseDictionary.Add(responseDictionary);

                if (instCmd.PostCommands != null && instCmd.PostCommands.Count > 0)
                {
                    foreach (InstrumentCommand insttCmd in instCmd.PostCommands)
                    {
                        responseDictionary = new ResponseDictionary();
                        responseDictionary.CommandId = insttCmd.CommandId;
                        responseDictionary.Command = insttCmd.Command;
                        resultantListResponseDictionary.Add(responseDictionary);
                    }
                }

                return resultantListResponseDictionary;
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
                resultantListResponseDictionary.Add(responseDictionary);
            }
            catch (Exception ex)
            {
                // Example: if the second post command is null, the list holds the main entry, the
                // first post entry and a fresh entry carrying the exception's message.
                responseDictionary.ErrorMessage = ex.Message;
                resultantListResponseDictionary.Add(responseDictionary);
            }
            return resultantListResponseDictionary;
        }
    }
}
