/*
 * Reads a range of stored samples. It first sends VALG with block "1" to learn how many samples
 * the device holds, and returns a single ER2 range-error response if the requested end index is
 * larger than that count. Otherwise it discards the count response and sends VALG with block "0"
 * once for each sample number from start to end inclusive. Each of those responses is collected in
 * one list.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// サンプルデータ範囲指定取得(旧機種)
    /// </summary>
    public class ReadRangeSampleDataRuleEngine
    {

        private UserIdentity userIdentity;

        /// <summary>
        /// サンプルデータを指定範囲で読み込む
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();
            //VALG:サンプルデータ格納数取得
            string commandId = "VALG";
            string inputParamBlockId = "1";
            var inputParamDict = new Dictionary<string, object>{};
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);
            //受信したサンプルデータ格納数を、入力した終了値と比較する
            var Reselt = outputResponseDictList.Last();//最後のレスポンスのみ参照
            // Only the last response is read, and its StoredSampleDataNum must convert to an int.
            // An empty list makes Last() throw InvalidOperationException.
            int StorageCount = Convert.ToInt32(Reselt.Response["StoredSampleDataNum"]);
            int RequiredStartInt = Convert.ToInt32(inputSettings["SampleDataNoStartIndex"]);
            int RequiredEndInt = Convert.ToInt32(inputSettings["SampleDataNoEndIndex"]);
            // Only the end index is checked against the stored count, and the start index is not
            // checked. With 10 stored samples, an end of 11 fails and an end of 10 passes.
            if(StorageCount < RequiredEndInt)
            {
                // The error response replaces the list, so the count response is not returned.
                // DeviceStatus holds bit 31 as a uint, not a string, and ErrorMessage names VALG.
                outputResponseDictList = new List<ResponseDictionary>();
                var Respons = new ResponseDictionary();
                Respons.Response.AddOrUpdate("ResponseCode", "ER2 ", (key, value) => value);
                Respons.Response.AddOrUpdate("DeviceStatus", ((uint)Math.Pow(2, 31)) , (key, value) => value);
                Respons.ErrorMessage = String.Format("Send data is RangeError - {0}.", commandId);
                outputResponseDictList.Add(Respons);
                return outputResponseDictList;
            }
            // Cleared so that the result holds only the per-sample responses and not the count
            // response.
            outputResponseDictList = new List<ResponseDictionary>();
            //VALG:サンプルデータデータ読込
            inputParamBlockId = "0";
            // The end index is inclusive, so start 3 and end 5 send three requests, for samples 3,
            // 4 and 5. A start greater than the end sends nothing and returns an empty list.
            for (int SampleNo = RequiredStartInt; SampleNo < RequiredEndInt + 1; SampleNo++)
            {
                var buildParamList = new List<InputParameter>();
                inputParamDict = new Dictionary<string, object> { { "SampleDataNo", SampleNo } };
                DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref buildParamList);
                //サンプルデータ読み込み・測定条件取得
                DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDictList);
            }
            return outputResponseDictList;
        }
        /// <summary>
        /// Builds the block's parameter list, keys it by command ID, and sends it. Each call adds
        /// to the shared list that Execute returns.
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
