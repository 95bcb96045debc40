/*
 * Collects the instrument's full settings by sending eight read commands in a fixed order and
 * gathering their responses into one list. MCNG, OCNG, DEVG, CLSG, ETCG, BATG and DATG are each
 * sent with no parameters in block "0", and GETD is sent last with block "110013". Every call goes
 * through DoExecuteTerminateIfError, which builds the parameter list and hands the shared response
 * list to DeviceResponseService, so the responses arrive in command order.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// デバイス設定参照（旧機種）
    /// </summary>
    public class GetInstrumentAllSettingsRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// 測定条件・サンプルデータ参照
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

            //MCNG：測定条件取得(TMZ)[CS-100]
            string commandId = "MCNG";
            string inputParamBlockId = "0";
            // Each command gets a fresh, empty parameter dictionary, so nothing carries over from
            // the previous command.
            var inputParamDict = new Dictionary<string, object> {};
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //OCNG：観測条件参照(TMZ)[CS-100]
            commandId = "OCNG";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //DEVG：機器条件参照
            commandId = "DEVG";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //CLSG：定周期校正情報取得
            commandId = "CLSG";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //ETCG：カスタム情報取得
            commandId = "ETCG";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //BATG：バッテリ寿命情報取得
            commandId = "BATG";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            //DATG：日付時間取得
            commandId = "DATG";
            inputParamDict = new Dictionary<string, object> { };
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            commandId = "GETD";
            inputParamDict = new Dictionary<string, object> { };
           
            // GETD is the only command sent with a block other than "0". This assignment must stay
            // after the DATG call, or the earlier commands would be built with this block too.
            inputParamBlockId = "110013";
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);

            // Execute ignores the response each helper call returns and relies on the shared list
            // instead.
            return outputResponseDictList;
        }

        /// <summary>
        /// エラー発生時（レスポンス-1）に処理を中止（終了）する
        /// </summary>
        /// <param name="commandId"></param>
        /// <param name="inputParamBlockId"></param>
        /// <param name="inputParamDict"></param>
        /// <param name="outputResponseDict"></param>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            // Turns the parameter dictionary into an InputParameter list for the given block and
            // wraps it in a dictionary keyed by the command ID. It returns what
            // ExecuteCommandTerminateIfError returns. The ref list is passed straight through, so
            // results land in the caller's list even if the service replaces it.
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
