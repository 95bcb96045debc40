/*
 * Sets the synchronizing mode by running MCNG with no parameters and then MCNS, whose values come
 * from SynchronizingMode and, when that mode is "1", SynchronizingFrequency. The MCNS dictionary
 * is combined with the responses gathered so far, which already hold the MCNG reply, through
 * DeviceResponseService.GetReplaceResponseData. Each command is turned into a block 0 parameter
 * list and executed by DoExecuteTerminateIfError using the identity stored in the field.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetSyncModeRuleEngine
    {
        /// <summary>
        /// Set at the start of Execute and read by DoExecuteTerminateIfError, which has no identity
        /// parameter of its own.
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
            // The mode is compared as a string, so "1" and 1 both select the branch that reads and
            // validates SynchronizingFrequency.
            if (inputSettings["SynchronizingMode"].ToString().Equals("1"))
            {
                double tmp = Convert.ToDouble(inputSettings["SynchronizingFrequency"]);
                // The frequency must lie between 20 and 400 inclusive. Rejection happens after
                // MCNG has already run, so MCNS is never sent.
                if (tmp < 20 || tmp > 400)
                    throw new ArgumentException("Set parameter is over range.(SetSyncModeRuleEngine)");

                // The frequency is scaled by 100 and rounded before the ushort cast, e.g. 59.94
                // gives 5994. Rounding keeps a product that lands just below a whole number
                // through floating-point error from losing one unit, and the range check keeps
                // results within 2000 to 40000, below ushort's limit of 65535.
                strCon.Add("SynchronizingFrequency", (ushort)Math.Round(tmp * 100));
            }

            strCon.Add("SynchronizingMode", inputSettings["SynchronizingMode"]);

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
            List<InputParameter> _inputParameterValueList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref _inputParameterValueList);

            Dictionary<string, object> _inputCommandParamDictionary = new Dictionary<string, object>() { { commandId, _inputParameterValueList } };
            return DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, _inputCommandParamDictionary);
        }
    }
}
