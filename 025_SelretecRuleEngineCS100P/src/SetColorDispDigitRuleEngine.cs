/*
 * Sets how many digits are displayed by sending one OCNS command whose parameter block 7 holds the
 * caller's DisplayDigit value. Other OCNS settings use other block ids with the same command.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetColorDispDigitRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<OCNS>
            string commandId = "OCNS";
            ////<ICommand Id="OCNS" Name="SetColorDispDigit" Description="Sets the number of digits to display.">
            string inputParamBlockId = "7";
            List<InputParameter> inputParamList = new List<InputParameter>();

            string key = "DisplayDigit";

            // DisplayDigit is the only key read and is sent unchecked; a missing key throws
            // KeyNotFoundException, and a null inputSettings a NullReferenceException, before any
            // command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { key, inputSettings[key] } };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // The response list reaches the caller only through this ref argument.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
