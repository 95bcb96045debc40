/*
 * Sends one VALG command with block id "0" carrying the caller's SampleDataNo, then returns the
 * collected responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class ReadSampleDataRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "VALG";
            string inputParamBlockId = "0";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // inputSettings must be non-null and contain SampleDataNo. A null dictionary raises
            // NullReferenceException and a missing key raises KeyNotFoundException, both before
            // anything is sent. The value is passed on unconverted.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>{
                {"SampleDataNo"         , inputSettings["SampleDataNo"]}
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
