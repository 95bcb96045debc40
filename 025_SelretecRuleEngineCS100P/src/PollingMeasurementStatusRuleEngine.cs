/*
 * Polls the measurement state by sending STSG with block "1" and then COMG with block "3", both
 * without parameters. It returns both responses in one list in that order. Each command goes
 * through DoExecuteTerminateIfError, which builds the block's parameter list and passes the shared
 * list to DeviceResponseService.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// デバイスステータス参照（旧機種）
    /// </summary>
    public class PollingMeasurementStatusRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// STSG:機器ステータス取得, COMG: 測定状態検査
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

            //STSG:機器ステータス取得
            string commandId = "STSG";
            // STSG uses block "1" here, while the single status read sends STSG with block "0".
            string inputParamBlockId = "1";
            var inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //COMG: 測定状態検査
            commandId = "COMG";
            // COMG must follow STSG so that its response comes second in the list.
            inputParamBlockId = "3";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);


            return outputResponseDictList;
        }
        /// <summary>
        /// Builds the parameter list for one command and block, sends it, and returns the service's
        /// result. Execute ignores that return value and reads the shared list instead.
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
