/*
 * Sends one MEAS command with block id "0" and Measurement set to 2, then returns the collected
 * responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class StartMeasurementRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "MEAS";
            string inputParamBlockId = "0";
            string inputParameterKey = "Measurement";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // Differs from MeasurementRuleEngine only in this value, 2 instead of 1, and both send
            // it as an int rather than a string.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object> { { inputParameterKey, 2 } };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
