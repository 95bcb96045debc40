/*
 * Runs a fixed measurement sequence on the instrument. It first sends five SETD writes for
 * measurement conditions and range, then one SETD write for measurement control. It then repeats a
 * GETD status read until the status changes, and finishes with a GETD that carries a color-system
 * parameter. Every step goes through DoExecuteTerminateIfError, which packs one parameter block
 * and sends it with the identity stored by Execute, so Execute must set that field before the
 * first step. All steps share one response list, which is returned to the caller, and the status
 * loop starts only after the measurement control block has been sent.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class MeasureRuleEngine
    {
        /// <summary>
        /// Set at the start of each Execute call and read by DoExecuteTerminateIfError, which has
        /// no other source for the identity.
        /// </summary>
        private UserIdentity userIdentity;

        /// <summary>
        /// Every parameter value sent is a string literal fixed in this method, so inputSettings
        /// and functionalityName do not change what is sent.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            // Collects the responses of every step in call order and is passed by ref to each
            // helper call.
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            //--------------------
            // 計測条件設定 0x0032
            //--------------------

            // Command 情報
            string commandId = "SETD";
            // The commandId "SETD" set above is reused for the next five blocks; only the block id
            // and its parameter dictionary change between steps.
            string inputParamBlockId = "100032";
            // Input Parameter
            Dictionary<string, object> inputParamDict = new Dictionary<string, object> { 
                {"MeasurementTime"  , "2" },
            };

            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            //--------------------
            // 計測条件設定 0x0033
            //--------------------

            // Command 情報
            inputParamBlockId = "100033";
            // Input Parameter
            inputParamDict = new Dictionary<string, object> { 
                {"ContinuousMeasurement"    , "1" },
            };

            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            //--------------------
            // 計測条件設定 0x0034
            //--------------------
            // Command 情報
            inputParamBlockId = "100034";
            // Input Parameter
            inputParamDict = new Dictionary<string, object> { 
                {"MeasurementMode"  , "1" },
            };

            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            //--------------------
            // 計測条件設定 0x0037
            //--------------------
            inputParamBlockId = "100037";
            inputParamDict = new Dictionary<string, object> { 
                {"RangeControl"      , "1" },
            };

            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            //--------------------
            // 計測レンジ設定(0x0017)
            //--------------------
            inputParamBlockId = "100017";
            inputParamDict = new Dictionary<string, object> { 
                {"RangeX"      , "0" },
                {"RangeY"      , "0" },
                {"RangeZ"      , "0" },
            };

            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            //--------------------
            // [計測命令] (0x0035)
            //--------------------
            inputParamBlockId = "40035";
            inputParamDict = new Dictionary<string, object> { 
                {"MeasurementControl"   , "0" },
            };

            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            //-----------------------
            // [計測ステータス] (0x0030)
            //-----------------------
            // Command 情報
            commandId = "GETD";
            
            ResponseDictionary responseDict = null;
            // Sends GETD for block "100030" with no parameters and repeats while the returned
            // MeasurementState reads "0". For example, states of "0", "0", "1" give three status
            // reads, all made with the same shared response list. Response is cast to
            // ConcurrentDictionary, so a response of another type raises InvalidCastException, and
            // a missing MeasurementState key raises KeyNotFoundException.
            do
            {
                inputParamBlockId = "100030";
                inputParamDict = null;

                responseDict = DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);
            }
            while (((ConcurrentDictionary<string, object>)responseDict.Response)["MeasurementState"].ToString() == "0");

            //--------------------
            // カラーシステム 0x042
            //--------------------
            // Command 情報
            inputParamBlockId = "100042";
            // Input Parameter
            inputParamDict = new Dictionary<string, object> { 
                {"ColorSystem"   , "0" },
            };

            // commandId is still "GETD" here, so the ColorSystem parameter is sent with the read
            // command, not with SETD.
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            return outputResponseDict;
        }

        /// <summary>
        /// Wraps one block: UpdateInputParameterList turns inputParamDict into InputParameter
        /// entries for inputParamBlockId, that list is stored under commandId in a one-entry
        /// dictionary, and the command runs with the userIdentity field. The response is returned
        /// so callers such as the status loop can inspect it.
        /// </summary>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            List<InputParameter> inputParameters = new List<InputParameter>();

            // DTO への格納
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParameters);

            Dictionary<string, object> inputParams = new Dictionary<string, object> { { commandId, inputParameters } };

            ResponseDictionary responseDict = DeviceResponseService.ExecuteCommandTerminateIfError
                (commandId, userIdentity, ref outputResponseDict, inputParams);

            return responseDict;
        }
    }
}
