/*
 * Sends one CLSS command whose only parameter, PeriodicCalibrationNotice, is taken from
 * inputSettings and placed in parameter block 1. The response list is passed by reference to
 * ExecuteCommandTerminateIfError.
 */
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetPeriodicCalibNotifyRuleEngine
    {
        UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, String functionalityName, Dictionary<String, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> retObj = new List<ResponseDictionary>();

            // start exec
            string strCmdId;
            string paramBlockId;

            //CLSS
            strCmdId = "CLSS";
            paramBlockId = "1";

            string target = "PeriodicCalibrationNotice";
            List<InputParameter> _inputParameterValueList = new List<InputParameter>();
            // inputSettings must be non-null and contain PeriodicCalibrationNotice, otherwise the
            // indexer throws before any command is sent.
            Dictionary<string, object> finalParamCon = new Dictionary<string, object>() { { target, inputSettings[target] } };

            DeviceResponseService.UpdateInputParameterList(paramBlockId, finalParamCon, ref _inputParameterValueList);

            // The parameter list is keyed by the command ID, matching the dictionary shape
            // ExecuteCommandTerminateIfError receives.
            Dictionary<string, object> _inputCommandParamDictionary = new Dictionary<string, object>() { { strCmdId, _inputParameterValueList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(strCmdId, userIdentity, ref retObj, _inputCommandParamDictionary);

            return retObj;
        }
    }
}
