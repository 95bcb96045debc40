/*
 * Reads how many sample data records the device holds by sending VALG with block "1" and no
 * parameters. It returns the collected responses.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// 管理値の取得(旧型番)
    /// </summary>
    public class GetNumberOfSampleDataRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// VALG：サンプルデータ格納数取得
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();

            string commandId = "VALG";
            // Block "1" is the same block the range reader uses to fetch StoredSampleDataNum;
            // block "0" is used there to read single samples.
            string inputParamBlockId = "1";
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
            // Whatever ExecuteCommandTerminateIfError leaves in the list is returned as it is.
            return outputResponseDictList;
        }
    }
}
