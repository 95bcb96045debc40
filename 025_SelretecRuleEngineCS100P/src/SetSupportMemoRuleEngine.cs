/*
 * Writes a support note with one SUPS command using block id "0", whose four parameters are copied
 * from inputSettings, then returns the collected responses.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetSupportMemoRuleEngine
    {
        private UserIdentity userIdentity;

        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string commandId = "SUPS";
            string inputParamBlockId = "0";
            // DTO への格納
            List<InputParameter> inputParameters = new List<InputParameter>();

            // All four keys (SupportNoteNo, SupportNoteDate, SupportNoteOffice and SupportNote)
            // must be present in a non-null inputSettings. Any missing key raises
            // KeyNotFoundException before the command is sent, and the values are passed without
            // conversion.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>{
                {"SupportNoteNo", inputSettings["SupportNoteNo"]},
                {"SupportNoteDate", inputSettings["SupportNoteDate"]},
                {"SupportNoteOffice", inputSettings["SupportNoteOffice"]},
                {"SupportNote", inputSettings["SupportNote"]}
            };

            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParams);

            return outputResponseDict;
        }
    }
}
