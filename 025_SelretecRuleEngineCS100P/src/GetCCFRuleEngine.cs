/*
 * Sends one MCNG command on block "22" with no input values and returns the device responses held
 * in the list.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// CCF Rule Engine
    /// </summary>
    public class GetCCFRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// inputSettings is never read, so a null argument is accepted.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {

            this.userIdentity = userIdentity; // DO_NOT_DELETE
            const string CMD_ID = "MCNG";
            const string IPB_ID = "22";
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var inputParameterList = new List<InputParameter>();

            // The empty dictionary still produces the InputParameter list for block "22", which is
            // then keyed by MCNG.
            DeviceResponseService.UpdateInputParameterList(IPB_ID, new Dictionary<string, object>(), ref  inputParameterList);

            var cmdInputDict = new Dictionary<string, object> { { CMD_ID, inputParameterList } };
            // Whether the service returns null or not, Execute hands back the list it passed to
            // the service by ref.
            if (DeviceResponseService.ExecuteCommandTerminateIfError(CMD_ID, userIdentity, ref responseDictList, cmdInputDict) == null)
            {
                return responseDictList;
            }

            return responseDictList;
        }
    }
}
