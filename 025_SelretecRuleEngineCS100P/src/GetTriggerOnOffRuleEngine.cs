/*
 * Queries the trigger acceptance state with one COMG command built from block "2" with no
 * parameters. It returns the collected responses.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// トリガー受付状態参照(旧型番)
    /// </summary>
    public class GetTriggerOnOffRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// COMG：トリガ受付状態検査
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();

            string commandId = "COMG";
            // The polling engines send the same COMG command with block "3"; only the block ID
            // separates this call from theirs.
            string inputParamBlockId = "2";
            var buildParamList = new List<InputParameter>();
            var ParamDict = new Dictionary<string, object>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, ParamDict, ref buildParamList);
            var inputParamDict = new Dictionary<string, object> { { commandId, buildParamList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(
                commandId,
                userIdentity,
                ref outputResponseDictList,
                inputParamDict
                );
            // Returns the list as left by ExecuteCommandTerminateIfError.
            return outputResponseDictList;
        }
    }
}
