/*
 * Sends one MEAS command with block id "0" and the single parameter Measurement set to 1, then
 * returns the list holding its response.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class MeasurementRuleEngine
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

            // The value is the int 1, unlike the string values MeasureRuleEngine sends;
            // StartMeasurementRuleEngine sends the same command and key with 2.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>{
                {inputParameterKey, 1}
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            // The response reaches the caller only through outputResponseDict, which this call
            // receives by ref.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
