/*
 * Builds response objects for the queue path, which DeviceResponseService uses when communication
 * is not stand-alone. Each object is a new ResponseDictionary holding only the CommandId and
 * Command of an instrument command. The batch form adds one object per post-command after the main
 * one. The private Call methods do the building, and the public methods wrap or pass on their
 * results.
 */
using Selretec.CommunicationProxy;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;
using System.Net;

namespace Selretec.RuleEngine.CS100P
{
    public static class RuleEngineQueueService
    {
        /// <summary>
        /// Wraps the single response in a one-item list; an ErrorMessage set by CallQueueService is
        /// thrown as ArgumentException instead of being returned.
        /// </summary>
        public static List<ResponseDictionary> GetResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> lstOutputResponse = new List<ResponseDictionary>();


            ResponseDictionary rtResonseDictionary = CallQueueService(userIdentity, instrumentCommand, rulesInputValue);
            if (!string.IsNullOrEmpty(rtResonseDictionary.ErrorMessage))
            {   
                throw new System.ArgumentException(rtResonseDictionary.ErrorMessage);
            }
            lstOutputResponse.Add(rtResonseDictionary);            

            return lstOutputResponse;
        }

        /// <summary>
        /// Passes the batch list on unchanged, including any item whose ErrorMessage is set, so
        /// checking for errors is left to callers.
        /// </summary>
        public static List<ResponseDictionary> GetBatchResponse(UserIdentity userIdentity, InstrumentCommand instrumentCommand, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> lstOutputResponse = new List<ResponseDictionary>();


            lstOutputResponse = CallBatchQueueService(userIdentity, instrumentCommand, rulesInputValue);            

            return lstOutputResponse;
        }

        /// <summary>
        /// Copies the command's id and text into a new ResponseDictionary. If an exception is
        /// caught, ErrorMessage is set (fixed text for a web connect failure or timeout) and the
        /// partly filled object is returned.
        /// </summary>
        private static ResponseDictionary CallQueueService(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            ResponseDictionary responseDictionary = new ResponseDictionary();

            try
            {
                responseDictionary.CommandId = instCmd.CommandId;
                responseDictionary.Command = instCmd.Command;
                
                return responseDictionary;
            }
            catch (WebException exWeb)
            {
                if (exWeb.Status.Equals(WebExceptionStatus.ConnectFailure))
                    responseDictionary.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                else if (exWeb.Status.Equals(WebExceptionStatus.Timeout))
                    responseDictionary.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                else
                    responseDictionary.ErrorMessage = "Communication Service WebException : Unable to connect - ";
            }
            catch (Exception exError)
            {
                responseDictionary.ErrorMessage = exError.Message;
            }
            return responseDictionary;
        }

        /// <summary>
        /// The order is fixed: the main command first, then each post-command by index, so a
        /// command with two post-commands yields three items. In the catch blocks the error lands
        /// on whichever item responseDictionary last referred to, and the list built so far is
        /// returned.
        /// </summary>
        private static List<ResponseDictionary> CallBatchQueueService(UserIdentity userIdentity, InstrumentCommand instCmd, Dictionary<string, object> rulesInputValue = null)
        {
            List<ResponseDictionary> lstResponse = new List<ResponseDictionary>();
            ResponseDictionary responseDictionary = new ResponseDictionary();

            try
            {
                
                responseDictionary.CommandId = instCmd.CommandId;
                responseDictionary.Command = instCmd.Command;
                lstResponse.Add(responseDictionary);
                if (instCmd.PostCommands != null && instCmd.PostCommands.Count > 0)
                {

                    for (int inxPostCmd = 0; inxPostCmd < instCmd.PostCommands.Count; inxPostCmd++)
                    {
                        // A new object for each post-command keeps the list items separate;
                        // reusing the first one would make every entry the same instance.
                        responseDictionary = new ResponseDictionary();
                        responseDictionary.CommandId = instCmd.PostCommands[inxPostCmd].CommandId;
                        responseDictionary.Command = instCmd.PostCommands[inxPostCmd].Command;
                        lstResponse.Add(responseDictionary);
                    }
                }

                return lstResponse;
            }
            catch (WebException exWeb)
            {
                if (exWeb.Status.Equals(WebExceptionStatus.ConnectFailure))
                    responseDictionary.ErrorMessage = "Communication Service ConnectFailure : Unable to connect - ";
                else if (exWeb.Status.Equals(WebExceptionStatus.Timeout))
                    responseDictionary.ErrorMessage = "Communication Service Timeout : Unable to connect - ";
                else
                    responseDictionary.ErrorMessage = "Communication Service WebException : Unable to connect - ";
            }
            catch (Exception exError)
            {
                responseDictionary.ErrorMessage = exError.Message;
            }
            return lstResponse;
        }        
    }
}
