/*
 * Sets the date format with one DEVS command using parameter block 4. The date and time use block
 * 3 of the same command, so the block id decides which setting is written.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetDateFormatRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<DEVS>
            string commandId = "DEVS";
            ////<ICommand Id="DEVS" Name="SetDateFormat" Description="Sets the date format.">
            string inputParamBlockId = "4";
            List<InputParameter> inputParamList = new List<InputParameter>();

            string key = "DateFormat";
            // Only DateFormat is read; it is sent as given, and a missing key throws
            // KeyNotFoundException before any command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { key, inputSettings[key] } };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // The response list reaches the caller only through this ref argument.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
