/*
 * Sets the target number by sending a single OCNS command whose parameter block 1 holds the
 * caller's TargetNo value.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetCurrentTargetChRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<OCNS>
            string commandId = "OCNS";
            ////<ICommand Id="OCNS" Name="SetCurrentTargetCh" Description="Sets the target number.">
            string inputParamBlockId = "1";
            List<InputParameter> inputParamList = new List<InputParameter>();

            string key = "TargetNo";
            // TargetNo is the only key read, and it is forwarded as whatever object type the
            // caller stored; without it the indexer throws KeyNotFoundException before any command
            // is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { key, inputSettings[key] } };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // The value this call returns is dropped; Execute returns outputResponseDict as this
            // ref call leaves it.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
