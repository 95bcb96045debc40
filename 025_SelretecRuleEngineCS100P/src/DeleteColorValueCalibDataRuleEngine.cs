/*
 * Sends one delete command for user calibration data, choosing the command id from the
 * UserCalibrationNo setting, and returns the device responses.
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
    public class DeleteColorValueCalibDataRuleEngine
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
            var ipbId = "1";
            var inputParamDict = new Dictionary<string, object>();
            // inputSettings must be non-null and hold UserCalibrationNo, or the indexer throws.
            // The check compares the value's string form, so -1 or "-1" keeps DADE and sends no
            // parameters, while 3 switches to D1DE with UserCalibrationNo 3.
            if (!inputSettings["UserCalibrationNo"].ToString().Equals("-1"))
            {
                cmdId = "D1DE";
                inputParamDict.Add("UserCalibrationNo", inputSettings["UserCalibrationNo"]);
            }
           
            var inputParameterList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(ipbId, inputParamDict, ref inputParameterList);
            
            // The parameter list is built on block "1" and then keyed by whichever command id was
            // chosen.
            var cmdInputDict = new Dictionary<string, object> {{cmdId, inputParameterList}};
            if (DeviceResponseService.ExecuteCommandTerminateIfError(cmdId, userIdentity, ref responseDictList, cmdInputDict) == null)
            {
                return responseDictList;
            }
            
            return responseDictList;
        }
        
    }
}
