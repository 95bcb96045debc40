/*
 * Sends the single parameterless COMG command on block "1" and returns the device responses held
 * in the list.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetRemoteModeRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// inputSettings is never read, so a null argument is accepted.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity; // DO_NOT_DELETE
            const string CMD_ID = "COMG";
            const string IPB_ID = "1";
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var inputParameterList = new List<InputParameter>();
            var inputParamDict = new Dictionary<string, object>();
            // The empty dictionary still produces the InputParameter list for block "1", which is
            // then keyed by COMG.
            DeviceResponseService.UpdateInputParameterList(IPB_ID, inputParamDict, ref inputParameterList);

            var cmdInputDict = new Dictionary<string, object> { { CMD_ID, inputParameterList } };
            // The returned ResponseDictionary is dropped. Only responseDictList, passed by ref,
            // reaches the caller.
            DeviceResponseService.ExecuteCommandTerminateIfError(CMD_ID, userIdentity, ref responseDictList, cmdInputDict);

            return responseDictList;
        }
    }
}
