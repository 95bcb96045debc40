/*
 * Turns command DTOs from the service contract into calls on the shared CommunicationBridge
 * instance and reports failures back through the DTO's ErrorMessage instead of throwing. Each
 * public method first checks the required fields, which throws ArgumentException to the caller,
 * then clears DeviceResponse and ErrorMessage so stale text from a reused DTO cannot look like a
 * fresh reply. Single commands map a non-zero bridge return to "IDS_MS_COM_ERR" and, for string
 * replies, also treat an empty reply as that error. A batch sends its first command and then each
 * post command in list order, stopping at the first reply that is empty or does not start with
 * "OK".
 */
using System;
using System.Linq;
using Selretec.ICommunicationServicesContract;
using Selretec.Rest.DTO;
using Selretec.Constants;
using Selretec.Utilities;
using System.Management;
namespace Selretec.CommunicationCore
{
    public class CommunicationService : ICommunicationService
    {
        public UserIdentity User
        {
            get; set;
        }

        /// <summary>
        /// The validation checks sit outside the try, so a missing Command or data type reaches the
        /// caller as an ArgumentException rather than as an ErrorMessage.
        /// </summary>
        public CommunicationCommand Execute(Selretec.Rest.DTO.CommunicationCommand communicationCommand)
        {
            if (communicationCommand == null || communicationCommand.Command == null)
                throw new ArgumentException("Please Specify Command in Communication Command");

            if (string.IsNullOrEmpty(communicationCommand.CommandDataType))
                throw new ArgumentException("Please Specify Command Data Type in Communication Command");

            if (string.IsNullOrEmpty(communicationCommand.ResponseDataType))
                throw new ArgumentException("Please Specify Response Data Type in Communication Command");

            try
            {
                communicationCommand.DeviceResponse = string.Empty;
                communicationCommand.ErrorMessage = string.Empty;

                CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;
                int rtValue = 0;
                // Passed by ref, so the bridge can fill in the reply or replace the object; the
                // method returns whatever the variable holds afterwards.
                rtValue = communicationBridge.SendRecvData(ref communicationCommand);
                if (rtValue != 0)
                {
                    communicationCommand.ErrorMessage = "IDS_MS_COM_ERR";
                    Logger.Info("IDS_MS_COM_ERR");
                }

                // Only string replies are checked for emptiness; other response data types rely on
                // the return code alone.
                if (communicationCommand.ResponseDataType == "String")
                {
                    CheckLegacyInstrumentError(communicationCommand);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                communicationCommand.ErrorMessage =
                    "Exception occurs in Communication Service - " + ex.Message;
            }

            return communicationCommand;
        }

        public CommunicationCommand BatchExecute(Selretec.Rest.DTO.CommunicationCommand communicationCommand)
        {
            if (communicationCommand == null || communicationCommand.Command == null)
                throw new ArgumentException("Please Specify Command in Communication Command");

            if (string.IsNullOrEmpty(communicationCommand.CommandDataType))
                throw new ArgumentException("Please Specify Command Data Type in Communication Command");

            if (string.IsNullOrEmpty(communicationCommand.ResponseDataType))
                throw new ArgumentException("Please Specify Response Data Type in Communication Command");

            // A batch needs at least one post command; a null or empty list is rejected before
            // anything is sent.
            if (communicationCommand.PostCommands == null || communicationCommand.PostCommands.Count <= 0)
                throw new ArgumentException("Please Specify Post Command in Communication Command");

            try
            {
                communicationCommand.DeviceResponse = string.Empty;
                communicationCommand.ErrorMessage = string.Empty;



                // The 1st command
                CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;
                // In a batch the bridge's return code is not looked at; success is judged only
                // from the reply text by BatchCommandErrorCheck.
                communicationBridge.SendRecvData(ref communicationCommand);

                BatchCommandErrorCheck(communicationCommand);


                // continue with the following commands
                for (int i = 0; i < communicationCommand.PostCommands.Count; i++)
                {
                    CommunicationCommand onePostCommand = communicationCommand.PostCommands[i];
                    onePostCommand.DeviceResponse = string.Empty;
                    onePostCommand.ErrorMessage = string.Empty;
                    // Each post command gets its own DeviceResponse, but a failure is recorded on
                    // the top-level command: if the second of three post commands replies "ER2 ",
                    // the third is never sent and the outer ErrorMessage holds the mapped code.
                    communicationBridge.SendRecvData(ref onePostCommand);
                    BatchCommandErrorCheck(onePostCommand);
                }


            }
            catch (CommunicationException comunicationErrorCode)
            {
                // The error code thrown by BatchCommandErrorCheck becomes the batch result's
                // ErrorMessage; any other exception falls to the generic message below.
                communicationCommand.ErrorMessage = comunicationErrorCode.ErrorCode;
                Logger.Error(comunicationErrorCode.ErrorCode);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                communicationCommand.ErrorMessage =
                    "Exception occurs in Communication Service - " + ex.Message;
            }

            return communicationCommand;
        }

        /// <summary>
        /// gets the instrument info
        /// </summary>
        /// <param name="communicationCommand"></param>
        /// <returns></returns>
        public CommunicationCommand GetInstrumentInfo(Selretec.Rest.DTO.CommunicationCommand communicationCommand)
        {
            if (communicationCommand == null || communicationCommand.Command == null)
                throw new ArgumentException("Please Specify Command in Communication Command");

            if (string.IsNullOrEmpty(communicationCommand.CommandDataType))
                throw new ArgumentException("Please Specify Command Data Type in Communication Command");

            if (string.IsNullOrEmpty(communicationCommand.ResponseDataType))
                throw new ArgumentException("Please Specify Response Data Type in Communication Command");

            try
            {
                communicationCommand.DeviceResponse = string.Empty;
                communicationCommand.ErrorMessage = string.Empty;

                CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;
                int rtValue = 0;
                // Same flow as Execute, except the bridge's GetInstrumentInfo is called instead of
                // SendRecvData.
                rtValue = communicationBridge.GetInstrumentInfo(ref communicationCommand);
                if (rtValue != 0)
                {
                    communicationCommand.ErrorMessage = "IDS_MS_COM_ERR";
                    Logger.Info("IDS_MS_COM_ERR");
                }

                if (communicationCommand.ResponseDataType == "String")
                {
                    CheckLegacyInstrumentError(communicationCommand);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                communicationCommand.ErrorMessage =
                    "Exception occurs in Communication Service - " + ex.Message;
            }

            return communicationCommand;
        }

        /// <summary>
        /// Check legacy instrument over response
        /// </summary>
        /// <param name="communicationCommand"></param>
        private static void CheckLegacyInstrumentError(CommunicationCommand communicationCommand)
        {
            // The as-cast gives null when the reply is not a string, so a non-string reply counts
            // as empty and sets the error too.
            var deviceResponseString = communicationCommand.DeviceResponse as string;

            if (string.IsNullOrEmpty(deviceResponseString))
            {
                communicationCommand.ErrorMessage = "IDS_MS_COM_ERR";
                Logger.Error("IDS_MS_COM_ERR");

                return;
            }
        }

        /// <summary>
        /// batch execution error checking
        /// </summary>
        /// <param name="communicationCommand"></param>
        private static void BatchCommandErrorCheck(CommunicationCommand communicationCommand)
        {
            var deviceResponseString = communicationCommand.DeviceResponse as string;

            // Throws instead of setting ErrorMessage so that the batch loop in BatchExecute stops
            // at this command.
            if (string.IsNullOrEmpty(deviceResponseString))
            {
                throw new CommunicationException("IDS_MS_COM_ERR")
                {
                    ErrorCode = "IDS_MS_COM_ERR"
                };
            }

            // Any reply not starting with "OK", such as "WR1 " or "ER1 ", is passed to
            // InstrumentErrorCodeConstant.GetErrorCode and the returned code is thrown.
            if (!deviceResponseString.StartsWith("OK"))
            {
                string errorCode = InstrumentErrorCodeConstant.GetErrorCode(deviceResponseString);
                throw new CommunicationException(errorCode)
                {
                    ErrorCode = errorCode
                };
            }
        }
    }
}
