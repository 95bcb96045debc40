/*
 * Polls for newly uploaded measurement data by sending a single COMG command with block "3" and no
 * parameters. It returns the collected responses.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// デバイスステータス参照（旧機種）
    /// </summary>
    public class PollingUploadedLatestMeasDataRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// COMG: 測定状態検査
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();
            var commandIdList = new List<string>();

            //COMG: 測定状態検査
            //cs100はトリガ受付状態検査がCOMG
            string commandId = "COMG";
            // This is the same command and block as the second step of the measurement-state poll,
            // without the STSG call before it.
            string inputParamBlockId = "3";
            var inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);


            return outputResponseDictList;
        }
        /// <summary>
        /// Builds the parameter list for the block, keys it by command ID, and sends it. Results
        /// land in the caller's list through the ref parameter.
        /// </summary>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            var buildParamList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref buildParamList);
            var inputParamDictTMZ = new Dictionary<string, object> { { commandId, buildParamList } };

            return DeviceResponseService.ExecuteCommandTerminateIfError(
                commandId,
                userIdentity,
                ref outputResponseDict,
                inputParamDictTMZ
                );
        }
    }
}
