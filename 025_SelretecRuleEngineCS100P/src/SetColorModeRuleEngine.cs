/*
 * Sets the color space shown by the instrument with one OCNS command using parameter block 5,
 * which carries the caller's ColorSpace value.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetColorModeRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<OCNS>
            string commandId = "OCNS";
            ////<ICommand Id="OCNS" Name="SetColorMode" Description="Sets whether the instrument displays the chromaticity value or luminance value.">
            string inputParamBlockId = "5";
            List<InputParameter> inputParamList = new List<InputParameter>();

            string key = "ColorSpace";
            // The value is copied from inputSettings unchanged; a missing ColorSpace key throws
            // KeyNotFoundException and a null inputSettings throws NullReferenceException, both
            // before anything is sent.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { { key, inputSettings[key] } };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            // outputResponseDict is passed by ref, so whatever this call leaves in it is what
            // Execute returns.
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
