/*
 * Sends the single parameterless BATG command on block "0" and returns the device responses.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetAutoPowerOffRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// inputSettings is never read, so passing null is accepted.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity; // DO_NOT_DELETE
            const string CMD_ID = "BATG";
            const string IPB_ID = "0";
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var inputParameterList = new List<InputParameter>();
            var inputParamDict = new Dictionary<string, object>();
            // An empty dictionary still goes through UpdateInputParameterList, so the command gets
            // the list built for block "0".
            DeviceResponseService.UpdateInputParameterList(IPB_ID, inputParamDict, ref inputParameterList);

            var cmdInputDict = new Dictionary<string, object> { { CMD_ID, inputParameterList } };
            // The returned ResponseDictionary is dropped. The caller sees only responseDictList,
            // which is passed here by ref.
            DeviceResponseService.ExecuteCommandTerminateIfError(CMD_ID, userIdentity, ref responseDictList, cmdInputDict);

            return responseDictList;
        }
    }
}
