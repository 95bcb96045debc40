/*
 * Reads the observation conditions with one OCNG command that has no parameters in block "0". It
 * returns the responses collected in the list.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// 観測条件変更(旧型番)
    /// </summary>
    public class GetObservationConditionRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// OCNG：観測条件取得
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            // The stored identity is not read again here; the parameter itself is passed to the
            // service.
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();
            string commandId = "OCNG";
            string inputParamBlockId = "0";
            var buildParamList = new List<InputParameter>();
            var ParamDict = new Dictionary<string, object>();
            // An empty dictionary is still turned into a parameter list, so the command is built
            // the same way as the ones that take parameters.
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
