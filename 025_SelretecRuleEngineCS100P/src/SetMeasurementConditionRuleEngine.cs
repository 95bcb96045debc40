/*
 * Reads the measurement condition with MCNG, parameter block 24, and then writes it with MCNS,
 * parameter block 26. The order matters because the MCNS parameters come from
 * GetReplaceResponseData, which receives the caller's settings together with the MCNG responses
 * already in outputResponseDict.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetMeasurementConditionRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<MCNG>
            string commandId = "MCNG";
            ////<ICommand Id="MCNG" Name="GetMeasurementCondition" Description="Gets the measurement condition.">
            string inputParamBlockId = "24";
            List<InputParameter> inputParamList = new List<InputParameter>();
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            commandId = "MCNS";
            //<ICommand Id="MCNS" Name="SetMeasurementCondition" Description="Sets the measurement condition.">
            inputParamBlockId = "26";
            inputParamList = new List<InputParameter>();
            inputParamDict = new Dictionary<string, object>();
            // The whole inputSettings dictionary is passed here rather than chosen keys, so every
            // entry the caller supplies reaches GetReplaceResponseData.
            inputParamDict = DeviceResponseService.GetReplaceResponseData(inputSettings, outputResponseDict);
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            return outputResponseDict;
        }

        /// <summary>
        /// Makes a fresh parameter list for each call, so nothing from the MCNG call carries into
        /// MCNS. The list is wrapped under commandId as the command's input, and Execute ignores
        /// the response this returns.
        /// </summary>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            List<InputParameter> inputParamList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            return DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);
        }
    }

}
