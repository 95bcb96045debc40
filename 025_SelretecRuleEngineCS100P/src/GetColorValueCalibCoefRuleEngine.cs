/*
 * Runs two device commands in a fixed order: UDTG on block "0", carrying the UserCalibrationNo
 * setting, and then OCNG on block "8" with no values. A private helper builds each command's
 * parameter list and calls the device service with the stored identity, and both responses share
 * one list.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.IRuleEngine;
using System.Collections.Concurrent;
namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetColorValueCalibCoefRuleEngine
    {
        /// <summary>
        /// The helper reads this field, so Execute must assign it before the first helper call.
        /// </summary>
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var cmdId = "UDTG";
            var ipbId = "0";
            var inputParameterList = new List<InputParameter>();

            // inputSettings must be non-null and contain UserCalibrationNo, or the indexer throws
            // before any command is sent.
            var inputParamDict = new Dictionary<string, object> { { "UserCalibrationNo",inputSettings["UserCalibrationNo"] } };

            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            // OCNG is sent after UDTG whatever UDTG reported, because the helper's return value is
            // not checked.
            cmdId = "OCNG";
            ipbId = "8";
            inputParamDict = new Dictionary<string, object>();
            DoExecuteTerminateIfError(cmdId, ipbId, inputParamDict, ref responseDictList);

            return responseDictList;
        }

        /// <summary>
        /// Builds the parameter list for one command and block, keys it by the command id, and
        /// returns the service's ResponseDictionary. The shared list travels by ref.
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
