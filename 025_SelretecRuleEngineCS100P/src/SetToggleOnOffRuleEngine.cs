/*
 * Sends one DEVS command carrying the caller's ToggleMode value as parameter block 8. The response
 * list is handed by reference to ExecuteCommandTerminateIfError and then returned.
 */
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetToggleOnOffRuleEngine
    {
        UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, String functionalityName, Dictionary<String, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> retObj = new List<ResponseDictionary>();

            // start exec
            string strCmdId;
            string paramBlockId;

            //DEVS
            strCmdId = "DEVS";
            paramBlockId = "8";

            string target = "ToggleMode";
            List<InputParameter> _inputParameterValueList = new List<InputParameter>();
            // inputSettings must be non-null and hold ToggleMode. A missing key throws
            // KeyNotFoundException before anything reaches the device.
            Dictionary<string, object> finalParamCon = new Dictionary<string, object>() { { target, inputSettings[target] } };

            DeviceResponseService.UpdateInputParameterList(paramBlockId, finalParamCon, ref _inputParameterValueList);

            // The command ID is the single key, and its value is the parameter list built for
            // block 8.
            Dictionary<string, object> _inputCommandParamDictionary = new Dictionary<string, object>() { { strCmdId, _inputParameterValueList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(strCmdId, userIdentity, ref retObj, _inputCommandParamDictionary);

            return retObj;
            
        }
    }
}
