/*
 * Sends one DEVG command on block "0" with no input values and returns the device responses held
 * in the list.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.IRuleEngine;
namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetDeviceSettingRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// inputSettings is never read, so a null argument is accepted.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity; // DO_NOT_DELETE
            const string CMD_ID = "DEVG";
            const string IPB_ID = "0";
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var inputParameterList = new List<InputParameter>();
            // DEVG on block "0" with an empty dictionary is the same request that
            // GetBackLightOnOffRuleEngine sends.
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
