/*
 * Sends one MEAS command with the Measurement parameter fixed at 0 in block 0. The response list
 * passes by reference through ExecuteCommandTerminateIfError and is returned.
 */
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class StopMeasurementRuleEngine
    {
        UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, String functionalityName, Dictionary<String, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> retObj = new List<ResponseDictionary>();

            // start exec
            string strCmdId;
            string paramBlockId;

            //MEAS
            strCmdId = "MEAS";
            paramBlockId = "0";

            string target = "Measurement";
            List<InputParameter> _inputParameterValueList = new List<InputParameter>();
            // The value is a fixed Int32 zero, and inputSettings is never read, so a null
            // inputSettings is accepted here.
            Dictionary<string, object> finalParamCon = new Dictionary<string, object>() { { target, (Int32)(0) } };

            DeviceResponseService.UpdateInputParameterList(paramBlockId, finalParamCon, ref _inputParameterValueList);

            // The command ID is the single key, and the block 0 list is its value.
            Dictionary<string, object> _inputCommandParamDictionary = new Dictionary<string, object>() { { strCmdId, _inputParameterValueList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(strCmdId, userIdentity, ref retObj, _inputCommandParamDictionary);

            return retObj;
        }
    }
}
