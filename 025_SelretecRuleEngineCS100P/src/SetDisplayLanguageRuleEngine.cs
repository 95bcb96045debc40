/*
 * Sets the display language by sending one ETCS command with parameter block 0 holding the
 * caller's Language value.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetDisplayLanguageRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<ETCS>
            string commandId = "ETCS";
            ////<ICommand Id="ETCS" Name="SetDisplayLanguage" Description="Sets the display language.">
            string inputParamBlockId = "0";
            List<InputParameter> inputParamList = new List<InputParameter>();

            string key = "Language";
            // Language is the only key read and is sent as given; a missing key throws
            // KeyNotFoundException, and a null inputSettings a NullReferenceException, before any
            // command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { key, inputSettings[key] } };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // The returned value is not used; the responses come back through the ref list.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
