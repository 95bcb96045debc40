/*
 * Sends one delete command for sample data, choosing the command id from the SampleDataNo setting,
 * and returns the device responses.
 */
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IRuleEngine;
namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Instrument Level Command Execution Rule-CS100P
    /// </summary>
    public class DeleteSampleDataRuleEngine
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
            var ipbId = "0";
            var inputParamDict = new Dictionary<string, object>();
            // inputSettings must be non-null and hold SampleDataNo, or the indexer throws. Its
            // string form is compared, so -1 or "-1" keeps DADE with no parameters, while 5 gives
            // D1DE carrying SampleDataNo 5.
            if (!inputSettings["SampleDataNo"].ToString().Equals("-1"))
            {
                cmdId = "D1DE";
                inputParamDict.Add("SampleDataNo", inputSettings["SampleDataNo"]);
            }
           
            var inputParameterList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(ipbId, inputParamDict, ref inputParameterList);
            
            // This delete uses block "0", while the calibration delete uses "1" and the target
            // delete uses "2".
            var cmdInputDict = new Dictionary<string, object> {{cmdId, inputParameterList}};
            if (DeviceResponseService.ExecuteCommandTerminateIfError(cmdId, userIdentity, ref responseDictList, cmdInputDict) == null)
            {
                return responseDictList;
            }
            
            return responseDictList;
        }
        
    }
}
