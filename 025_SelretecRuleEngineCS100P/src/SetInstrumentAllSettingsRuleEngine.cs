/*
 * Writes a batch of instrument settings taken from inputSettings, grouped by the set command that
 * carries them. Execute walks CommandParamNameDict, picks the matching get command for each set
 * command, and for MCNS first rescales the measurement time and sync frequency inside
 * inputSettings. GetAndSettingData then checks whether inputSettings holds any parameter of that
 * command; if so, it issues the get and then the set through DoExecuteTerminateIfError, which
 * needs the userIdentity stored by Execute. Every response goes into one shared list that is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class SetInstrumentAllSettingsRuleEngine
    {
        /// <summary>
        /// Set by Execute and read by DoExecuteTerminateIfError for every get and set call.
        /// </summary>
        private UserIdentity userIdentity;

        // コマンド名と、当該コマンドで設定するパラメータの名称リスト
        public static Dictionary<string, List<string>> CommandParamNameDict = new Dictionary<string, List<string>>
        {
            { "MCNS", new List<string>{"PeakValley",
                                       "MeasurementTimeMode",
                                       "ManualMeasurementTime",
                                       "SynchronizingMode",
                                       "SynchronizingFrequency",
                                       "CloseUpLens",
                                       "ConverterLens",
                                       "UserCalibrationNo",
                                       "CCFMode",
                                       "CCFCoefficient"
                                      }
            },
            { "ETCS", new List<string>{"Language",
                                      }
            },
            { "OCNS", new List<string>{"TargetNo",
                                       "DisplayType",
                                       "ColorSpace",
                                       "DisplayDigit",
                                       "LuminanceUnit",
                                       "ColorModeDisplay"
                                      }
            },
            { "DEVS", new List<string>{"BackLight",
                                       "BackLightLevel",
                                       "DateFormat"
                                      }
            },
            { "CLSS", new List<string>{"PeriodicCalibrationNotice",
                                      }
            },
            { "BATS", new List<string>{"AutoPowerOff",
                                      }
            },
            { "DATS", new List<string>{"SaveMode",
                                      }
            },
        };

        /// <summary>
        /// inputSettings must be non-null, because ConvertMeasTime calls ContainsKey on it and
        /// GetAndSettingData enumerates it. Commands whose parameters are absent send nothing, so
        /// an empty dictionary yields an empty response list.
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
                // getCommand starts empty and is set by the switch, and every key in
                // CommandParamNameDict has a case. getId and setId are "0" for all of these
                // commands.
                getCommand = string.Empty;
                getId = "0";
                setCommand = pair.Key;
                setId = "0";

                // Each case maps a set command to its get command by replacing the final S with G,
                // for example DEVS to DEVG.
                switch (pair.Key)
                {
                    case "MCNS":
                        // The conversions run before GetAndSettingData so that the MCNS set sends
                        // the scaled values; they change the caller's dictionary in place.
                        getCommand = "MCNG";

                        // 「4-28.計測時間（手動オンライン）」
                        ConvertMeasTime(ref inputSettings);
                        // 「4-29.シンクロ周波数」
                        ConvertSyncFreq(ref inputSettings);
                        break;
                    case "OCNS":
                        getCommand = "OCNG";
                        break;
                    case "DEVS":
                        getCommand = "DEVG";
                        break;
                    case "CLSS":
                        getCommand = "CLSG";
                        break;
                    case "ETCS":
                        getCommand = "ETCG";
                        break;
                    case "BATS":
                        getCommand = "BATG";
                        break;
                    case "DATS":
                        getCommand = "DATG";
                        break;
                }

                // Called once per command; it sends nothing when none of that command's parameters
                // is in inputSettings.
                GetAndSettingData(inputSettings, ref outputResponseDict, getCommand, getId, setCommand, setId);
            }

            return outputResponseDict;
        }

        /// <summary>
        /// 「4-28.計測時間（手動オンライン）」
        /// </summary>
        /// <param name="inputSettings"></param>
        private void ConvertMeasTime(ref Dictionary<string, object> inputSettings)
        {
            if (inputSettings.ContainsKey("ManualMeasurementTime"))
            {
                // 入力は 0.1から3.0secの値のため、10倍した値に変換する
                // 入力のチェックおよび10倍の計算を実行する。
                double inputValue = Convert.ToDouble(inputSettings["ManualMeasurementTime"]);

                // 0.1から3.0の範囲を超える場合はエラー
                if ((inputValue < 0.1) || (inputValue > 3))
                {
                    // The exception propagates out of Execute and ends the loop, so commands for
                    // the remaining entries are not sent.
                    throw new ArgumentException("Set parameter is over range.(SetInstrumentAllSettingsRuleEngine)");
                }

                // Stores tenths as a byte: 1.5 becomes 15 and 3.0 becomes 30, and the cast
                // truncates any remainder. A second run over the same dictionary would read 15,
                // fail the range check and throw.
                inputSettings["ManualMeasurementTime"] = (byte)(inputValue * 10);
            }
        }

        /// <summary>
        /// 「4-29.シンクロ周波数」
        /// </summary>
        /// <param name="inputSettings"></param>
        private void ConvertSyncFreq(ref Dictionary<string, object> inputSettings)
        {
            // Follows the same pattern as ConvertMeasTime, with a range of 20.0 to 400.0 and a
            // factor of 100.
            if (inputSettings.ContainsKey("SynchronizingFrequency"))
            {
                double inputValue = Convert.ToDouble(inputSettings["SynchronizingFrequency"]);

                // 20.0-400.0の範囲を超える場合はエラー
                if ((inputValue < 20.0) || (inputValue > 400.0))
                {
                    throw new ArgumentException("Set parameter is over range.(SetInstrumentAllSettingsRuleEngine)");
                }

                // Stores hundredths as a ushort: 60.0 becomes 6000 and 400.0 becomes 40000, below
                // the ushort limit of 65535. Digits beyond hundredths are truncated by the cast.
                inputSettings["SynchronizingFrequency"] = (ushort)(inputValue * 100);

            }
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
            // setCommand must be a key of CommandParamNameDict, or KeyNotFoundException is raised;
            // Execute passes only its keys.
            List<string> searchTargetParameterList = CommandParamNameDict[setCommand];
            // Scans inputSettings for the first key that belongs to this command, and the break
            // below runs the get and set pair at most once per command. For example, with both
            // BackLight and DateFormat supplied, one DEVG and one DEVS are sent.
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
                        // The get uses the id passed in, "0" here, with an empty parameter
                        // dictionary.
                        string inputParamBlockId = getId;
                        Dictionary<string, object> inputParamDict = new Dictionary<string, object>();

                        // The get is issued first with outputResponseDict by ref, and the set step
                        // then hands that same list to GetReplaceResponseData, so the two blocks
                        // must stay in this order.
                        DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);
                    }

                    {
                        // --------------------------
                        // 計測器へ設定情報をコマンド実行
                        // --------------------------
                        string commandId = setCommand;
                        string inputParamBlockId = setId;
                        Dictionary<string, object> inputParamDict = new Dictionary<string, object>();

                        // The set parameters are whatever GetReplaceResponseData builds from the
                        // whole inputSettings and the responses gathered so far.
                        inputParamDict = DeviceResponseService.GetReplaceResponseData(inputSettings, outputResponseDict);

                        // 特例対応：DEVSについてはshutterControlを明示的に入力する必要あり
                        if (commandId.Equals("DEVS"))
                        {
                            // Dictionary.Add raises ArgumentException if the returned dictionary
                            // already holds ShutterControl; the value is the int 1.
                            inputParamDict.Add("ShutterControl", 1);
                        }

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
