/*
 * Issues eight device commands in sequence into one response list: MTRG, CLSG, STSG and CNEG on
 * block "0", then INIG on blocks "0", "2", "3" and "4". Each step goes through a private helper
 * that builds the parameter list, keys it by command id and calls the device service with the
 * stored identity. No step carries input values.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetMaintenanceInfoRuleEngine
    {
        /// <summary>
        /// The helper reads this field, so it must be set before the first command.
        /// </summary>
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;// DO_NOT_DELETE
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var cmdId = "MTRG";
            var ipbId = "0";
            // One empty dictionary is reused for all eight calls.
            var inputParamDict = new Dictionary<string, object>();
            // Return values are not inspected, so each later command is issued whatever an earlier
            // one reported, unless a call throws.
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            cmdId = "CLSG";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            cmdId = "STSG";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            cmdId = "CNEG";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            cmdId = "INIG";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            // From here on only the block changes and cmdId stays INIG, so these steps must stay
            // after the INIG assignment.
            ipbId = "2";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            ipbId = "3";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            ipbId = "4";
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            return responseDictList;
        }

        /// <summary>
        /// Returns the service's ResponseDictionary for one command and block. The shared list is
        /// passed by ref.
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
