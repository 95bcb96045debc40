/*
 * Reads the C correction factor settings with MCNG and then writes them with MCNS, in that order,
 * because the MCNS parameters are built from the caller's settings together with the responses
 * MCNG has put into the shared list. Both device calls go through DoExecuteTerminateIfError, which
 * turns a parameter block id and a dictionary into the command's input.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetCCFRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<MCNG>
            string commandId = "MCNG";
            ////<ICommand Id="MCNG" Name="GetCCF" Description="Gets the C correction factor.">
            string inputParamBlockId = "0";
            List<InputParameter> inputParamList = new List<InputParameter>();
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            ////<MCNS>
            commandId = "MCNS";
            //<ICommand Id="MCNS" Name="SetCCF" Description="Sets the C correction factor.">
            inputParamBlockId = "0";
            // CCFMode is compared as text with "1", so both the integer 1 and the string "1" take
            // the branch that also sends CCFCoefficient, and any other mode sends CCFMode alone. A
            // missing CCFMode key, or a null inputSettings, throws before MCNS is sent.
            Dictionary<string, object> CCFInputSettings = new Dictionary<string, object>(); ;
            if (inputSettings["CCFMode"].ToString().Equals(1.ToString())) //// correction mode
            {
                CCFInputSettings.Add("CCFCoefficient", inputSettings["CCFCoefficient"]);
            }
            CCFInputSettings.Add("CCFMode", inputSettings["CCFMode"]);
            inputParamDict = new Dictionary<string, object>();
            // GetReplaceResponseData is given the MCNG results held in outputResponseDict, so this
            // step only works after the first call has run.
            inputParamDict = DeviceResponseService.GetReplaceResponseData(CCFInputSettings, outputResponseDict); //// for update cycle
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            return outputResponseDict;
        }

        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            List<InputParameter> inputParamList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            return DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);
        }
    }
}
