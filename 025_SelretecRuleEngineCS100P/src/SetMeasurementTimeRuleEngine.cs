/*
 * Sets the measurement time by running two commands in order: MCNG with no parameters first, then
 * MCNS, built from MeasurementTimeMode and, in manual mode, ManualMeasurementTime. The MCNS values
 * go through DeviceResponseService.GetReplaceResponseData together with the responses collected so
 * far, so the MCNG reply is already in that list when the MCNS parameters are produced. Both
 * commands pass through DoExecuteTerminateIfError, which turns a name/value dictionary into a
 * block 0 parameter list and executes it with the stored user identity.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetMeasurementTimeRuleEngine
    {
        /// <summary>
        /// Assigned at the start of Execute and read by DoExecuteTerminateIfError, so the helper
        /// depends on Execute having set it first.
        /// </summary>
        UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, String functionalityName, Dictionary<String, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> retObj = new List<ResponseDictionary>();

            // start exec
            string strCmdId;
            string paramBlockId;
            Dictionary<string, object> finalParamCon;

            //MCNG
            strCmdId = "MCNG";
            paramBlockId = "0";
            List<InputParameter> _inputParameterValueList0 = new List<InputParameter>();
            finalParamCon = new Dictionary<string, object>();
            DoExecuteTerminateIfError(strCmdId, paramBlockId, finalParamCon, ref retObj);

            //MCNS
            strCmdId = "MCNS";
            paramBlockId = "0";
            Dictionary<string, object> strCon = new Dictionary<string, object>();
            // The mode is compared by its string form, so a string "1" and a numeric 1 both select
            // manual mode. Any other mode never reads ManualMeasurementTime.
            if (inputSettings["MeasurementTimeMode"].ToString().Equals("1"))
            {
                double tmp = Convert.ToDouble(inputSettings["ManualMeasurementTime"]);
                // The accepted range is 0.1 to 3 inclusive. The exception is thrown after MCNG has
                // already been executed, so MCNS is never sent.
                if (tmp < 0.1 || tmp > 3)
                    throw new ArgumentException("Set parameter is over range.(SetMeasurementTimeRuleEngine)");

                // The time is scaled by 10 and truncated to a byte. For example, 2.55 gives 25.5
                // and then 25, and the range check keeps the stored value between 1 and 30.
                strCon.Add("ManualMeasurementTime", (byte)(tmp * 10));
            }

            strCon.Add("MeasurementTimeMode", inputSettings["MeasurementTimeMode"]);

            List<InputParameter> _inputParameterValueList1 = new List<InputParameter>();
            finalParamCon = new Dictionary<string, object>();
            finalParamCon = DeviceResponseService.GetReplaceResponseData(strCon, retObj);
            DoExecuteTerminateIfError(strCmdId, paramBlockId, finalParamCon, ref retObj);

            return retObj;
        }

        /// <summary> 
        /// Updates the input parameter from instrument cache response and execute the instrument command
        /// Terminates and throws an exception if there is any error 
        /// </summary>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId,
                                                            Dictionary<string, object> inputParamDict,
                                                            ref List<ResponseDictionary> outputResponseDict)
        {
            // Execute ignores the returned ResponseDictionary. The response list travels by
            // reference so both commands share one list.
            List<InputParameter> _inputParameterValueList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref _inputParameterValueList);

            Dictionary<string, object> _inputCommandParamDictionary = new Dictionary<string, object>() { { commandId, _inputParameterValueList } };
            return DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, _inputCommandParamDictionary);
        }
    }
}
