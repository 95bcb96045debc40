/*
 * Sets the display type by sending one OCNS command whose parameter block 2 holds the caller's
 * DisplayType value.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetDisplayTypeRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<OCNS>
            string commandId = "OCNS";
            ////<ICommand Id="OCNS" Name="SetDisplayType" Description="Sets the display type.">
            string inputParamBlockId = "2";
            List<InputParameter> inputParamList = new List<InputParameter>();
            string key = "DisplayType";
            // DisplayType is the only key read and is forwarded unchecked; a missing key throws
            // KeyNotFoundException, and a null inputSettings a NullReferenceException, before any
            // command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { key, inputSettings[key] } };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // Execute returns outputResponseDict as this ref call leaves it; the call's own return
            // value is dropped.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
