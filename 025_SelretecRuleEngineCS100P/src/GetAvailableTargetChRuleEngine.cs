using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class GetAvailableTargetChRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// Exuecte all the commands in the routine one by one            
        /// </summary>
        /// <param name="userIdentity">Logged in username to pass to the inner methods that need it or use it for logging</param>
        /// <param name="functionalityName">functionality to execute to be dynamically invoked using reflection.Each functionality has set of commands to execute</param>
        /// <param name="inputSettings">Dictionary with passed on info in the form of Key-Value pair to be used inside Rule Engine.</param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            // Required before the command runs so the identity reaches the device service.
            this.userIdentity = userIdentity;// DO_NOT_DELETE
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();
            var cmdId = "GETD";
            // GETD with block 110014 reads which target channels are available; no parameters are
            // sent.
            var ipbId = "110014";
            var inputParameterList = new List<InputParameter>();

            // An empty dictionary still yields a list for the block, so the command carries only
            // the block id.
            DeviceResponseService.UpdateInputParameterList(ipbId, new Dictionary<string, object>(), ref inputParameterList);
            
            var cmdInputDict = new Dictionary<string, object> { { cmdId, inputParameterList } };
            // The status is ignored; any error is in the response list the caller receives.
            DeviceResponseService.ExecuteCommandTerminateIfError(cmdId, userIdentity, ref responseDictList, cmdInputDict);
            
            return responseDictList;
        }
    }
}
