/*
 * Sends one GETD command on parameter block "110015" with no input values and returns the
 * responses gathered in the list.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetAvailableColorValueCalibChRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// The settings dictionary is never read, so null is accepted.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;// DO_NOT_DELETE
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();
            var cmdId = "GETD";
            var ipbId = "110015";
            var inputParameterList = new List<InputParameter>();
            var inputParamDict = new Dictionary<string, object>();

            // The empty dictionary still yields an InputParameter list for block "110015", which
            // is then keyed by GETD.
            DeviceResponseService.UpdateInputParameterList(ipbId, inputParamDict, ref inputParameterList);

            var cmdInputDict = new Dictionary<string, object> { { cmdId, inputParameterList } };
            // Only responseDictList, passed by ref, reaches the caller. The call's own return
            // value is ignored.
            DeviceResponseService.ExecuteCommandTerminateIfError(cmdId, userIdentity, ref responseDictList, cmdInputDict);

            return responseDictList;
        }
    }
}
