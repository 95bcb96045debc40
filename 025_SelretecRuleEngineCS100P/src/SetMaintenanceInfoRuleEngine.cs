/*
 * Writes maintenance and adjustment values from inputSettings to the instrument. A first pass
 * walks CommandParamNameDict (MTRS and CLSS), pairing each with its get command and first turning
 * year entries given as a prefixed string into a byte. A second pass walks SetdParamNameDict,
 * reading each block id with GETD and writing it with SETD under the same id. GetAndSettingData
 * picks the parameter table from setCommand and issues a get then a set only when inputSettings
 * has one of those parameters. All calls share the stored userIdentity and one response list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetMaintenanceInfoRuleEngine
    {
        /// <summary>
        /// Set by Execute and read by DoExecuteTerminateIfError for every get and set call.
        /// </summary>
        private UserIdentity userIdentity;

        // 校正情報のコマンド名と、当該コマンドで設定するパラメータの名称リスト
        public static Dictionary<string, List<string>> CommandParamNameDict = new Dictionary<string, List<string>>
        {
            { "MTRS", new List<string>{"HistoryUserPowerOn",
                                       "FactoryCalibration_Year",
                                       "FactoryCalibration_Month",
                                       "FactoryCalibration_Date",
                                       "FactoryCalibration_Hour",
                                       "FactoryCalibration_Minute",
                                       "FactoryCalibration_Second",
                                       "HistoryPowerOnTimes",
                                       "HistoryMeasurementTimes",
                                       "HistoryShutterMoveTimes",
                                       "HistoryPowerKeyTimes",
                                       "HistoryMeasKeyTimes",
                                       "HistoryMenuKeyTimes",
                                       "HistoryEscKeyTimes",
                                       "HistorySaveKeyTimes",
                                       "HistoryInfoKeyTimes",
                                       "HistoryColorKeyTimes",
                                       "HistoryBacklightKeyTimes",
                                       "HistoryUpKeyTimes",
                                       "HistoryDownKeyTimes",
                                       "HistoryLeftKeyTimes",
                                       "HistoryRightKeyTimes",
                                       "HistoryEnterKeyTimes"
                                      }
            },
            { "CLSS", new List<string>{"InitialStartUp_Year",
                                       "InitialStartUp_Month",
                                       "InitialStartUp_Date",
                                       "InitialStartUp_Hour",
                                       "InitialStartUp_Minute",
                                       "InitialStartUp_Second",
                                       "PeriodicCalibrationRecommendedDate",
                                       "PeriodicCalibrationExpirationDate"
                                      }
            },
        };

        // 調整情報のコマンド名と、当該コマンドで設定するパラメータの名称リスト（0x0027,0x0011,0x0012）
        public static Dictionary<string, List<string>> SetdParamNameDict = new Dictionary<string, List<string>>
        {
            { "100027", new List<string>{"LevelCoefficientX",
                                         "LevelCoefficientY",
                                         "LevelCoefficientZ"
                                        }
            },
            { "110011", new List<string>{"PrototypePhaseSetting",
                                        }
            },
            { "110012", new List<string>{"LCDResistType",
                                        }
            },
        };

        /// <summary>
        /// inputSettings must be non-null: it is read with ContainsKey, enumerated, and has its
        /// year entries overwritten in place. An empty dictionary sends no command and returns an
        /// empty list.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;

            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();

            string getCommand;
            string getId;
            string setCommand;
            string setId;
            foreach (KeyValuePair<string, List<string>> pair in CommandParamNameDict)
            {
                // MTRS and CLSS both use block "0" for the get and the set.
                getCommand = string.Empty;
                getId = "0";
                setCommand = pair.Key;
                setId = "0";

                // Each case sets the get command and converts its year field before
                // GetAndSettingData runs, so the set sends the byte.
                switch (pair.Key)
                {
                    case "MTRS":
                        getCommand = "MTRG";

                        // 出荷時校正日時（G6：年）「G20」と入力された時点で「20」に変換する仕様
                        if (inputSettings.ContainsKey("FactoryCalibration_Year"))
                        {
                            string strValue = inputSettings["FactoryCalibration_Year"].ToString();
                            // Drops the first character, so "G20" becomes "20" and then the byte
                            // 20. An empty string makes Substring throw
                            // ArgumentOutOfRangeException, a single character leaves "" which
                            // Convert.ToByte rejects with FormatException, and values above 255
                            // raise OverflowException.
                            strValue = strValue.Substring(1);
                            // The caller's dictionary now holds a byte; a second run over it would
                            // turn 20 into "0" and store 0.
                            inputSettings["FactoryCalibration_Year"] = Convert.ToByte(strValue);
                        }
                        break;
                    case "CLSS":
                        getCommand = "CLSG";

                        // 初回起動日時（年）「G20」と入力された時点で「20」に変換する仕様
                        if (inputSettings.ContainsKey("InitialStartUp_Year"))
                        {
                            string strValue = inputSettings["InitialStartUp_Year"].ToString();
                            // This is the same conversion as for FactoryCalibration_Year, with the
                            // same failure cases.
                            strValue = strValue.Substring(1);
                            inputSettings["InitialStartUp_Year"] = Convert.ToByte(strValue);
                        }

                        break;
                }

                GetAndSettingData(inputSettings, ref outputResponseDict, getCommand, getId, setCommand, setId);
            }

            // Runs after the first pass. For each block id, GETD reads and SETD writes under that
            // id, for example "100027" when any LevelCoefficient key is present.
            foreach (KeyValuePair<string, List<string>> pair in SetdParamNameDict)
            {
                getCommand = "GETD";
                getId = pair.Key;
                setCommand = "SETD";
                setId = pair.Key;

                GetAndSettingData(inputSettings, ref outputResponseDict, getCommand, getId, setCommand, setId);
            }
            return outputResponseDict;
        }


        /// <summary>
        /// 取得と設定処理
        /// </summary>
        /// <param name="inputSettings"></param>
        /// <param name="outputResponseDict"></param>
        /// <param name="getCommand"></param>
        /// <param name="getId"></param>
        /// <param name="setCommand"></param>
        /// <param name="setId"></param>
        private void GetAndSettingData(Dictionary<string, object> inputSettings, ref List<ResponseDictionary> outputResponseDict,
            string getCommand, string getId,
            string setCommand, string setId
            )
        {
            // For SETD the list comes from SetdParamNameDict by block id, otherwise from
            // CommandParamNameDict by command; an id or command missing from the chosen table
            // raises KeyNotFoundException.
            List<string> searchTargetParameterList = new List<string>();
            if (setCommand.Equals("SETD"))
            {
                searchTargetParameterList = SetdParamNameDict[setId];
            }
            else
            {
                searchTargetParameterList = CommandParamNameDict[setCommand];
            }
            // Stops at the first matching key, so each table entry produces at most one get and
            // one set, however many of its keys are supplied.
            foreach (KeyValuePair<string, object> pair2 in inputSettings)
            {
                if (searchTargetParameterList.Contains(pair2.Key))
                {
                    {
                        // -------------------
                        // 計測器から設定情報取得
                        // -------------------
                        // Input Parameter
                        string commandId = getCommand;
                        // For MTRS and CLSS the get block is "0"; in the SETD pass it is the same
                        // block id as the set.
                        string inputParamBlockId = getId;
                        Dictionary<string, object> inputParamDict = new Dictionary<string, object>();

                        // The get is issued before the set with the same outputResponseDict, which
                        // the set step then passes to GetReplaceResponseData.
                        DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);
                    }

                    {
                        // --------------------------
                        // 計測器へ設定情報をコマンド実行
                        // --------------------------
                        string commandId = setCommand;
                        string inputParamBlockId = setId;
                        Dictionary<string, object> inputParamDict = new Dictionary<string, object>();

                        // The parameters sent come from GetReplaceResponseData over the whole
                        // inputSettings and the collected responses, and nothing is added to them
                        // afterwards.
                        inputParamDict = DeviceResponseService.GetReplaceResponseData(inputSettings, outputResponseDict);

                        DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Packs inputParamDict as the InputParameter list for inputParamBlockId, stores it under
        /// commandId, and executes it with the userIdentity field, which Execute must set first.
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
