/*
 * Sends one delete command for target data, choosing the command id from the TargetNo setting, and
 * returns the device responses.
 */
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.IRuleEngine;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class DeleteTargetDataRuleEngine
    {
        /// <summary>
        /// Set by each Execute call before the command is sent.
        /// </summary>
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> responseDictList = new List<ResponseDictionary>();

            var cmdId = "DADE";
            var ipbId = "2";
            var inputParamDict = new Dictionary<string, object>();
            // inputSettings must be non-null and hold TargetNo, or the indexer throws. The string
            // form is compared, so -1 or "-1" keeps DADE and sends no parameters, while 7 gives
            // D1DE carrying TargetNo 7.
            if (!inputSettings["TargetNo"].ToString().Equals("-1"))
            {
                cmdId = "D1DE";
                inputParamDict.Add("TargetNo", inputSettings["TargetNo"]);
            }
           
            var inputParameterList = new List<InputParameter>();
            // The list is built on block "2" and is then keyed by the chosen command id.
            DeviceResponseService.UpdateInputParameterList(ipbId, inputParamDict, ref inputParameterList);
            
            var cmdInputDict = new Dictionary<string, object> {{cmdId, inputParameterList}};
            if (DeviceResponseService.ExecuteCommandTerminateIfError(cmdId, userIdentity, ref responseDictList, cmdInputDict) == null)
            {
                return responseDictList;
            }
            
            return responseDictList;
        }
        
    }
}
