/*
 * Sets the close-up lens with a single MCNS command using parameter block 10, which carries only
 * the caller's CloseUpLens value. Other MCNS settings in this namespace use other block ids with
 * the same command.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetCloseUpLensRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            ////<MCNS>
            string commandId = "MCNS";
            ////<ICommand Id="MCNS" Name="SetCloseUpLens" Description="Sets the close-up lens.">
            string inputParamBlockId = "10";
            List<InputParameter> inputParamList = new List<InputParameter>();
            // The value is forwarded exactly as the caller stored it. A missing CloseUpLens key
            // throws KeyNotFoundException before any command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { "CloseUpLens", inputSettings["CloseUpLens"] } }; // exceptional case
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // The return value is not used; Execute hands back the list as this call leaves it.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam); //// OutputResponseDict is passed as reference and gets updated here

            return outputResponseDict;
        }
    }
}
