/*
 * Sets the peak/valley option by sending one MCNS command whose parameter block 14 holds the
 * caller's PeakValley value.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetPeakValleyRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<MCNS>
            string commandId = "MCNS";
            ////<ICommand Id="MCNS" Name="SetPeakValley" Description="Sets the peak/valley.">
            string inputParamBlockId = "14";
            List<InputParameter> inputParamList = new List<InputParameter>();
            // PeakValley is the only key read and is forwarded unchecked; a missing key throws
            // KeyNotFoundException, and a null inputSettings a NullReferenceException, before any
            // command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { "PeakValley", inputSettings["PeakValley"] } }; //exceptional case
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // Execute returns outputResponseDict as this ref call leaves it; the call's own return
            // value is dropped.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
