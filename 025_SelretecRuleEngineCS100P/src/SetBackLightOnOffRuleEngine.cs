/*
 * Writes the caller's BackLight value with one DEVS command using block id "1", then returns the
 * collected responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetBackLightOnOffRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "DEVS";
            string inputParamBlockId = "1";
            string inputParameterKey = "BackLight";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // The literal "BackLight" equals inputParameterKey, so the entry read and the
            // parameter sent share one name. A missing key raises KeyNotFoundException before
            // sending, and unlike SetInstrumentAllSettingsRuleEngine, no ShutterControl entry is
            // added.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object> { 
                {inputParameterKey, inputSettings["BackLight"]}
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
