/*
 * Chooses where measurement conditions are read from, based on SampleDataNo. "-2" delegates to
 * GetMeasurementConditionRuleEngine, "-3" delegates to GetCurrentMeasurementValueRuleEngine, and
 * any other value goes to ReadSampleDataRuleEngine along with that number. The delegated engine's
 * response list is returned unchanged.
 */
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// 測定条件変更、選択測定(旧機種)
    /// </summary>
    public class GetSelectMeasurementConditionRuleEngine
    {
        private UserIdentity userIdentity;

        /// <summary>
        /// MCNG：測定条件取得、VALG：サンプルデータ取得、COMG：選択測定条件取得
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            var outputResponseDictList = new List<ResponseDictionary>();
            // Starts empty, so the "-2" and "-3" branches forward no settings and only the last
            // branch adds SampleDataNo. The branch test compares ToString results, so a boxed int
            // -2 and the string "-2" take the same branch. A missing key throws before any engine
            // runs.
            var inputParamDicts = new Dictionary<string, object>();
            //選択測定リストより、参照先判定
            if (inputSettings["SampleDataNo"].ToString().Equals("-2"))
            {
                //測定条件
                var engine = new GetMeasurementConditionRuleEngine();
                outputResponseDictList = engine.Execute(userIdentity, functionalityName, inputParamDicts);
            
            }
            else if (inputSettings["SampleDataNo"].ToString().Equals("-3"))
            {
                //最新測定値参照からの測定条件取得
                var engine = new GetCurrentMeasurementValueRuleEngine();
                outputResponseDictList = engine.Execute(userIdentity, functionalityName, inputParamDicts);
            }
            else
            {
                //選択測定値参照からの測定条件取得
                inputParamDicts.Add("SampleDataNo", inputSettings["SampleDataNo"]);
                var engine = new ReadSampleDataRuleEngine();
                outputResponseDictList = engine.Execute(userIdentity, functionalityName, inputParamDicts);
            }
            
            // Each branch replaces the list created at the start, so the result is exactly the
            // delegated engine's output.
            return outputResponseDictList;
        }
    }
}
