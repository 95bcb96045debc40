/*
 * Reads the measurement conditions with a single MCNG command that has no parameters in block "0".
 * It returns the responses that DeviceResponseService places in the list.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// 測定条件変更(旧型番)
    /// </summary>
    public class GetMeasurementConditionRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// MCNG：測定条件記録数取得
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            // inputSettings and functionalityName are not read, so the empty dictionary passed in
            // by the selection engine is enough.
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();

            string commandId = "MCNG";
            string inputParamBlockId = "0";
            var buildParamList = new List<InputParameter>();
            var ParamDict = new Dictionary<string, object>();
            // The empty dictionary still goes through UpdateInputParameterList, so the command
            // carries whatever list that call builds for block "0".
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
