/*
 * Calls the instrument service through InstrumentInsProxy. GetInstrumentCommand fetches a command
 * definition for the user's tenant and instrument, and FormatOutputResponse turns a communication
 * reply into a ResponseDictionary. The two report failure differently: the lookup returns its
 * error in ErrorMessage, while formatting throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Selretec.InstrumentProxy;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngineProxy
{
    public static class RuleEngineInstrumentService
    {
        /// <summary>
        /// Any exception gives back a fresh InstrumentCommand whose ErrorMessage describes the
        /// failure, so callers must check that field before they use the command.
        /// </summary>
        public static InstrumentCommand GetInstrumentCommand(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue = null)
        {
            InstrumentCommand instrumentCommand = new InstrumentCommand();
            try
            {
                instrumentCommand = InstrumentInsProxy.GetCommand(new Instrument() { CommandCode = commandID, TenantId = userIdentity.TenantId, InstrumentCode = userIdentity.InstrumentId, InputValue = rulesInputValue }, userIdentity);
                return instrumentCommand;
            }
            catch (WebException exx)
            {
                if (exx.Status.Equals(WebExceptionStatus.ConnectFailure))
                {
                    instrumentCommand.ErrorMessage = "Instrument Service ConnectFailure : Unable to connect - ";
                }
                else if (exx.Status.Equals(WebExceptionStatus.Timeout))
                {
                    instrumentCommand.ErrorMessage = "Instrument Service Timeout : Unable to connect - ";
                }
                else
                {
                    instrumentCommand.ErrorMessage = "Instrument Service WebException : Unable to connect - ";
                }
            }
            catch (Exception ex)
            {
                instrumentCommand.ErrorMessage = ex.Message;
            }
            return instrumentCommand;
        }

        public static ResponseDictionary FormatOutputResponse(UserIdentity userIdentity, InstrumentCommand instCmd, CommunicationCommand communicationCommand, Dictionary<string, object> rulesInputValue = null)
        {
            // Checked in this order: missing output parameters on the definition first, then an
            // error reported in the communication reply; either one stops before the instrument
            // service is called.
            if (instCmd.OutputParameters == null)
                throw new ArgumentException(string.Format("OutputParameters not available for CommandId - {0} InstrumentId - {1}", instCmd.CommandId, userIdentity.InstrumentId));
            if (!string.IsNullOrEmpty(communicationCommand.ErrorMessage))
                throw new ArgumentException(communicationCommand.ErrorMessage);

            // The request carries the tenant, instrument code and ComInstrumentType from the
            // identity, along with the request definition, the reply and the rule inputs.
            ResponseDictionary responseDictionary = InstrumentInsProxy.GetFormatOutputResponse(
                new ResponseFormatInput() { TenantId = userIdentity.TenantId, InstrumentCode = userIdentity.InstrumentId, ComInstrumentType = userIdentity.ComInstrumentType, InstrumentCmd = instCmd, CommunicationCmd = communicationCommand, InputValue = rulesInputValue }
                , userIdentity);
            return responseDictionary;
            
        }
    }
}
