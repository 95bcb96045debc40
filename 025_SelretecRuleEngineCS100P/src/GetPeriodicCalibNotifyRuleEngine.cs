/*
 * Reads the periodic calibration information with one CLSG command that has no parameters in block
 * "0". It returns the responses collected in the list.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// 定周期校正通知(旧機種)
    /// </summary>
    public class GetPeriodicCalibNotifyRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// CLSG：定周期校正情報取得
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();

            string commandId = "CLSG";
            string inputParamBlockId = "0";
            var buildParamList = new List<InputParameter>();
            // No settings are forwarded; inputSettings is never read, so a null argument works.
            var ParamDict = new Dictionary<string, object>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, ParamDict, ref buildParamList);
            var inputParamDict = new Dictionary<string, object> { { commandId, buildParamList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(
                commandId,
                userIdentity,
                ref outputResponseDictList,
                inputParamDict
                );
            // The same CLSG request also runs as one step of the full settings read.
            return outputResponseDictList;
        }
    }
}
