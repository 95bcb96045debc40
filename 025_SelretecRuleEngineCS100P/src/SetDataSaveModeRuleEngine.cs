/*
 * Writes the caller's SaveMode value with one DATS command using block id "1", then returns the
 * collected responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetDataSaveModeRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "DATS";
            string inputParamBlockId = "1";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // SaveMode is copied unconverted and must be present in a non-null inputSettings; a
            // missing key raises KeyNotFoundException before any command is sent.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>{
                {"SaveMode"    , inputSettings["SaveMode"]},
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
