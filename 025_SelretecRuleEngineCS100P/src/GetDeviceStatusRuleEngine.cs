/*
 * Reads the device status with one STSG command that has no parameters in block "0". It returns
 * the first response flattened into a string-to-string dictionary, with each value converted by
 * ToString.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// デバイスステータス参照（旧機種）
    /// </summary>
    public class GetDeviceStatusRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// STSG:機器ステータス取得
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public Dictionary<string, string> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            // Overwritten on every call; the identity is also passed straight to
            // ExecuteCommandTerminateIfError.
            this.userIdentity = userIdentity;

            var outputResponseDictList = new List<ResponseDictionary>();

            string commandId = "STSG";
            string inputParamBlockId = "0";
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

            Dictionary<string, string> DeviceStatus = new Dictionary<string, string>();
            // Only the first response is read, and an empty list makes the index throw
            // ArgumentOutOfRangeException. The keys come from a single dictionary, so Add never
            // meets a duplicate.
            foreach(var d in outputResponseDictList[0].Response)
            {
                DeviceStatus.Add(d.Key, d.Value.ToString());
            }

            return DeviceStatus;
        }
    }
}
