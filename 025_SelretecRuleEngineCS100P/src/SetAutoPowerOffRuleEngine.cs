/*
 * Writes the caller's AutoPowerOff value to the instrument with one BATS command using block id
 * "0", then returns the collected responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetAutoPowerOffRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "BATS";
            string inputParamBlockId = "0";
            // The same key names both the entry read from inputSettings and the parameter sent, so
            // the caller's key must match exactly. A missing key raises KeyNotFoundException and a
            // null inputSettings raises NullReferenceException, both before anything is sent.
            string inputParameterKey = "AutoPowerOff";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            Dictionary<string, object> inputParamDict = new Dictionary<string, object> { 
                {inputParameterKey, inputSettings[inputParameterKey] }
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
