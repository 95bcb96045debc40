/*
 * Writes the caller's BackLightLevel value with one DEVS command using block id "2", then returns
 * the collected responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetBackLightLevelRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "DEVS";
            string inputParamBlockId = "2";
            string inputParameterKey = "BackLightLevel";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // The value is copied unconverted from inputSettings, which must be non-null and hold
            // BackLightLevel, or a KeyNotFoundException is raised. Unlike the DEVS write in
            // SetInstrumentAllSettingsRuleEngine, no ShutterControl entry is added here.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object> { 
                {inputParameterKey, inputSettings[inputParameterKey]}
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
