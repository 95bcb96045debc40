/*
 * Reads a support note by sending SUPG in block "0" with the caller's SupportNoteNo as its only
 * parameter. It returns the responses collected in the list.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// 現地名称参照(旧機種)
    /// </summary>
    public class GetSupportMemoRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// SUPG : 現地名称読み込み
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();

            string commandId = "SUPG";
            string inputParamBlockId = "0";
            // The same key name is used to read inputSettings and to name the device parameter, so
            // the caller's key passes through unchanged.
            string blockParamCode = "SupportNoteNo";
            var buildParamList = new List<InputParameter>();
            // inputSettings must be non-null and contain SupportNoteNo, or the indexer throws
            // before anything is sent. The value is forwarded with no conversion or range check.
            var ParamDict = new Dictionary<string, object>
            {
                { blockParamCode, inputSettings[blockParamCode] },
            };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, ParamDict, ref buildParamList);

            var inputParamDict = new Dictionary<string, object> { { commandId, buildParamList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(
                commandId,
                userIdentity,
                ref outputResponseDictList,
                inputParamDict
                );

            return outputResponseDictList;
        }
    }
}
