using System.Collections.Concurrent;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.IRuleEngine;


namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class ConnectRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// Exuecte all the commands in the routine one by one            
        /// </summary>
        /// <param name="userIdentity">Logged in username to pass to the inner methods that need it or use it for logging</param>
        /// <param name="functionalityName">functionality to execute to be dynamically invoked using reflection.Each functionality has set of commands to execute</param>
        /// <param name="inputSettings">Dictionary with passed on info in the form of Key-Value pair to be used inside Rule Engine.</param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            // The field is set before any command runs because the private helper reads it rather
            // than taking the identity as a parameter.
            this.userIdentity = userIdentity;// DO_NOT_DELETE
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            // Sends COMS with input block 1, the block that carries RemoteMode; a value of 1 asks
            // the meter to enter remote mode.
            var cmdId = "COMS";
            var ipbId = "1";
            string paramName = "RemoteMode";

            var inputParameterList = new List<InputParameter>();
            var inputParamDict = new Dictionary<string, object>
                                     {
                                         {paramName,1}
                                     };
            // The returned status is not checked, since this is the only command; the caller reads
            // success or error from the collected responses.
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            return responseDictList;
        }

        /// <summary>
        /// Builds the parameter list for one block, wraps it under the command id and runs it,
        /// appending the device response to the shared list.
        /// </summary>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            List<InputParameter> inputParameterList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameterList);
            var cmdInputDict = new Dictionary<string, object> { { commandId, inputParameterList } };
            var dictWithStatus = DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, cmdInputDict);
            return dictWithStatus;
        }

    }
}
