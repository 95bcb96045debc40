/*
 * Works with the instrument service through InstrumentInsProxy. GetInstrumentCommand turns a
 * command code plus the user's tenant and instrument into an InstrumentCommand, and
 * FormatOutputResponse turns a CommunicationCommand back into a ResponseDictionary. Lookup
 * failures are reported through ErrorMessage on the returned command, while formatting
 * preconditions are thrown as ArgumentException.
 */
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;
using Selretec.InstrumentProxy;
using System.Net;

namespace Selretec.RuleEngine.CS100P
{
    public static class RuleEngineInstrumentService
    {        
        /// <summary>
        /// A failed lookup does not escape as an exception. Web errors map to fixed ConnectFailure,
        /// Timeout or generic texts, OverflowException maps to a range error, and any other
        /// exception keeps its own message, all set on the fresh InstrumentCommand created above.
        /// Callers such as GetSingleCommandResponse must therefore check ErrorMessage.
        /// </summary>
        public static InstrumentCommand GetInstrumentCommand(UserIdentity userIdentity, string commandID, Dictionary<string, object> rulesInputValue = null)
        {
            InstrumentCommand rtInstCmd = new InstrumentCommand();

            try
            {
                rtInstCmd = InstrumentInsProxy.GetCommand(new Instrument
                {
                    CommandCode = commandID,
                    TenantId = userIdentity.TenantId,
                    InstrumentCode = userIdentity.InstrumentId,
                    InputValue = rulesInputValue
                }, userIdentity);

                return rtInstCmd;
            }
            catch (WebException exWeb)
            {
                if (exWeb.Status.Equals(WebExceptionStatus.ConnectFailure))
                    rtInstCmd.ErrorMessage = "Instrument Service ConnectFailure : Unable to connect - ";
                else if (exWeb.Status.Equals(WebExceptionStatus.Timeout))
                    rtInstCmd.ErrorMessage = "Instrument Service Timeout : Unable to connect - ";
                else
                    rtInstCmd.ErrorMessage = "Instrument Service WebException : Unable to connect - ";
            }
            catch (System.OverflowException)
            {
                rtInstCmd.ErrorMessage = "Send data is RangeError";
            }
            catch(Exception exError)
            {
                rtInstCmd.ErrorMessage = exError.Message;
            }

            return rtInstCmd;
        }

        /// <summary>
        /// Both preconditions are checked before the proxy call, so a command without
        /// OutputParameters, or a communication result that carries an error, never reaches
        /// formatting.
        /// </summary>
        public static ResponseDictionary FormatOutputResponse(UserIdentity userIdentity, InstrumentCommand instCmd, CommunicationCommand communicationCommand, Dictionary<string, object> rulesInputValue = null)
        {
            if (instCmd.OutputParameters == null)
            {
                throw new System.ArgumentException(string.Format("OutputParameters not available for CommandId - {0} InstrumentId - {1}", instCmd.CommandId, userIdentity.InstrumentId));
            }
            if (!string.IsNullOrEmpty(communicationCommand.ErrorMessage))
            {
                throw new System.ArgumentException(communicationCommand.ErrorMessage);
            }

            ResponseDictionary rtResponseDictionary = InstrumentInsProxy.GetFormatOutputResponse(new ResponseFormatInput
            {
                TenantId = userIdentity.TenantId,
                InstrumentCode = userIdentity.InstrumentId,
                ComInstrumentType = userIdentity.ComInstrumentType,
                InstrumentCmd = instCmd,
                CommunicationCmd = communicationCommand,
                InputValue = rulesInputValue
            }, userIdentity);

            return rtResponseDictionary;
        }
    }    
}
