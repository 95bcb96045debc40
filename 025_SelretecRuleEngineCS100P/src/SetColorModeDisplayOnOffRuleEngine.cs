/*
 * Changes one entry of the per-color-space display on/off list. OCNG reads the current list, the
 * element chosen by ColorSpace is replaced, and OCNS with block 10 writes the parameters back. The
 * read must come first, since the list is taken from the first response in outputResponseDict.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetColorModeDisplayOnOffRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<OCNG>
            string commandId = "OCNG";
            ////<ICommand Id="OCNG" Name="GetColorModeDisplayOnOff" Description="Gets whether the instrument displays the chromaticity value or luminance value.">
            string inputParamBlockId = "0";
            List<InputParameter> inputParamList = new List<InputParameter>();
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            commandId = "OCNS";
            inputParamBlockId = "10";
            List<object> colorModeDisplayList = new List<object>();
            // The cast needs the OCNG response at index 0 to hold a List<object> under
            // ColorModeDisplay; the assignment below changes that same list object.
            colorModeDisplayList = (List<object>)outputResponseDict[0].Response["ColorModeDisplay"];
            int colorModeIndex = Convert.ToInt32(inputSettings["ColorSpace"]);
            // Only indexes 0 to 4 are accepted: ColorSpace 2 replaces the third element, while -1
            // or 5 throws ArgumentException and no OCNS is sent. A non-numeric ColorSpace already
            // fails in Convert.ToInt32.
            if (colorModeIndex < 5 && colorModeIndex >= 0)
            {
                colorModeDisplayList[colorModeIndex] = inputSettings["ColorModeDisplay"];
            }
            else
            {
                throw new ArgumentException("ColorSpace is RangeError.(SetColorModeDisplayOnOff)");
            }
            // The caller's inputSettings is changed here: its ColorModeDisplay entry becomes the
            // whole updated list instead of the single value passed in, and that dictionary is
            // what GetReplaceResponseData receives.
            inputSettings["ColorModeDisplay"] = colorModeDisplayList;//parameter update
            inputParamList = new List<InputParameter>();
            inputParamDict = new Dictionary<string, object>();
            inputParamDict = DeviceResponseService.GetReplaceResponseData(inputSettings, outputResponseDict);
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
