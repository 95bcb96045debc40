using System;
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
    public class DisConnectRuleEngine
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
            // Must be set first because DoExecuteTerminateIfError passes this field to the device
            // service.
            this.userIdentity = userIdentity;// DO_NOT_DELETE
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            // Trigger mode is cleared on block 2 before remote mode is left, so the meter is never
            // out of remote mode with trigger mode still set.
            var cmdId = "COMS";
            var ipbId = "2";
            string paramName = "TriggerMode";

            var inputParameterList = new List<InputParameter>();
            var inputParamDict = new Dictionary<string, object>
                                     {
                                         {paramName,0}
                                     };

            var dictWithStatus = DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);
            // Assumes a non-null status whose Response is a ConcurrentDictionary holding
            // ResponseCode; a null status throws here.
            var respCode = ((ConcurrentDictionary<string, object>)dictWithStatus.Response)["ResponseCode"].ToString();
            // An ER-prefixed code stops the sequence so remote mode stays on when trigger mode
            // could not be cleared.
            if (respCode.StartsWith("ER"))
            {
                return responseDictList;
            }

            cmdId = "COMS";
            ipbId = "1";
            paramName = "RemoteMode";

            inputParameterList = new List<InputParameter>();
            inputParamDict = new Dictionary<string, object>
                                     {
                                         {paramName,0}
                                     };

            // RemoteMode 0 on block 1 takes the meter out of remote mode, undoing what
            // ConnectRuleEngine sets.
            dictWithStatus = DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);
            respCode = ((ConcurrentDictionary<string, object>)dictWithStatus.Response)["ResponseCode"].ToString();
            
            return responseDictList;
        }

        /// <summary>
        /// Runs one command with the given block and parameters and returns its status dictionary;
        /// the response is also appended to the caller's list.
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
