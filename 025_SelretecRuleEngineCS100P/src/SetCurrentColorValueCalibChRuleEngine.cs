/*
 * Selects the user calibration channel by sending one MCNS command with parameter block 9 that
 * carries only the caller's UserCalibrationNo.
 */
using System.Collections.Generic;
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetCurrentColorValueCalibChRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<MCNS>
            string commandId = "MCNS";
            ////<ICommand Id="MCNS" Name="SetCurrentColorValueCalibCh" Description="Sets the user calibration channel.">
            string inputParamBlockId = "9";
            List<InputParameter> inputParamList = new List<InputParameter>();
            // The number is passed on without any check here; a missing key throws
            // KeyNotFoundException and a null inputSettings a NullReferenceException, before any
            // command is built.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { "UserCalibrationNo", inputSettings["UserCalibrationNo"] } }; // exceptional case
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // The result of this call is not used; Execute returns the list as the ref argument
            // leaves it.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam); //// OutputResponseDict is passed as reference and gets updated here

            return outputResponseDict;
        }
    }
}
