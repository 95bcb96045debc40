/*
 * Sends one STSG command with block id "1" and no parameters, then returns the collected
 * responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class PollingMeasurementRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "STSG";
            string inputParamBlockId = "1";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // The dictionary is empty, so UpdateInputParameterList is given a block id but no
            // parameter values.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>{
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            // The response reaches the caller only through outputResponseDict, which this call
            // receives by ref; inputSettings is never read.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
