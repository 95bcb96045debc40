/*
 * Routes a named instrument function to its own rule engine and returns that engine's list of
 * responses. Execute first sends DEVICE_CONNECT straight to its engine, before any model check. It
 * then branches on the instrument id: LS-150 and LS-160 reject one list of function names and have
 * their colour-space input checked by CheckColorSpaceByLs, while every other id rejects a second
 * list. A rejected or unknown name comes back as a one-item list holding ResponseCode "ER2 " and a
 * DeviceStatus value rather than as an exception; the only exception raised directly here is for
 * an LS colour space that fails the check. Each call builds a fresh engine, so the service keeps
 * no state between calls apart from its fixed name tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using Selretec.InstrumentProxy;

namespace Selretec.RuleEngine.CS100P
{
    public class RuleEngineService : IRuleEngineService
    {

        #region Valid Function Dicrionary
        /// <summary>
        /// Maps the single key MeasurementState to twelve function names: the measure, start, stop
        /// and polling commands, the remote-mode query, and the READ_LATEST and READ_DISPLAY reads.
        /// The entries are kept in one list per key, so a lookup by key yields the whole group.
        /// </summary>
        private Dictionary<string, List<string>> ValidFunctionDict = new Dictionary<string, List<string>>()
        {
            {"MeasurementState",new List<string>()
                {
                    "MEASURE",
    "START_MEASUREMENT",
    "STOP_MEASUREMENT",
    "POLLING_MEASUREMENT",
    "POLLING_MEASUREMENT_STATUS",
"GET_REMOTE_MODE",

   "READ_LATEST_DATA",
    "READ_LATEST_DATA_INCLUDE_TARGET",
    "READ_LATEST_DATA_INCLUDE_CONDITION",
    "READ_LATEST_DATA_ALL_COLOR_SPACE",
    "READ_LATEST_NON_USER_CALIBRATED_DATA",
    "READ_DISPLAY_VALUE"





                }
            }

        };

        #endregion

        //LS-150/160では、指定不可の単位系があるため、
        //使用できないファンクションを定義
        private List<string> InvalidFunctionListForLS = new List<string>()
        {
            "SET_COLOR_MODE",
            "SET_COLOR_DISP_DIGIT",
            "GET_COLOR_DISP_DIGIT",
            "SET_COLOR_MODE_DISPLAY_ONOFF",
            "GET_COLOR_MODE_DISPLAY_ONOFF",

        };

        //CS-100Aでは、指定不可の単位系があるため、
        //使用できないファンクションを定義
        private List<string> InvalidFunctionListForCS = new List<string>()
        {
            "SET_CCF",
            "GET_CCF"
        };



        /// <summary>
        /// 測定コマンドを実行する
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings">装置接続用の項目を指定する（接続情報（com名を含む）を必ず指定する）</param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, Object> inputSettings = null)
        {

            // Every path below either returns early or assigns this inside the switch, so the
            // method returns whatever the chosen engine produced. That value can be null only if
            // the engine itself returns null.
            List<ResponseDictionary> resultList = null;

            //コネクトは機種によらないので手前で
            if (functionalityName == "DEVICE_CONNECT")
            {
                // Connect is handled before the model branch, so it bypasses both rejection lists
                // and the LS colour-space check. It also runs before userIdentity.InstrumentId is
                // read.
                var ruleEngine0 = new ConnectRuleEngine();
                // The caller's arguments are passed unchanged, and the engine's list is returned
                // as is.
                resultList = ruleEngine0.Execute(userIdentity, functionalityName, inputSettings);
                return resultList;
            }


            // This is an exact, case-sensitive string match, and InstrumentId must be non-null or
            // Equals throws. Any other id, including an empty one or a lower-case "ls-150", falls
            // into the else branch and is treated with the CS rules.
            if (userIdentity.InstrumentId.Equals("LS-150")
            || userIdentity.InstrumentId.Equals("LS-160"))
            {
                //ＬＳ機器では使用不可のファンクションを指定されたらエラー

                if (InvalidFunctionListForLS.Contains(functionalityName))
                {
                    // A name in the LS rejection list gets the same error shape as an unknown name
                    // in the switch default, so callers cannot tell the two apart from the
                    // response alone.
                    var errorD = new ResponseDictionary();
                    // The code is the four-character string "ER2 " with a trailing space; a caller
                    // comparing against "ER2" without the space will not match. On a new
                    // dictionary AddOrUpdate just adds the key, and the update delegate would keep
                    // any existing value.
                    errorD.Response.AddOrUpdate("ResponseCode", "ER2 ", (key, value) => value);
                    // Math.Pow returns a double, 268435456.0, and the uint cast turns it into
                    // 268435456, so the stored string is "268435456" with no decimal part.
                    errorD.Response.AddOrUpdate("DeviceStatus", ((uint)Math.Pow(2, 28)).ToString(), (key, value) => value);
                    // A fresh one-element list is returned, and no rule engine is created or
                    // contacted for the rejected name.
                    resultList = new List<ResponseDictionary>();
                    resultList.Add(errorD);
                    return resultList;
                }

                //TargetChColorSpace、ColorSpac、CorrectionColorSpace
                //ユーザ校正モード、ユーザ校正結果確認モード
                bool flg =  CheckColorSpaceByLs(inputSettings);
                // The check runs for every function on an LS instrument, not only for colour
                // functions, because it looks at the input keys rather than at functionalityName.
                // For example, SET_PEAK_VALLEY with ColorSpace "3" still throws.
                if (flg == false)
                {
                    // Unlike a rejected function name, a bad colour space surfaces as an
                    // exception, so the caller must catch ArgumentException instead of reading
                    // ResponseCode.
                    throw new ArgumentException("Invalid colorspace error.(RuleEngineService)");
                }

            }
            //CSでも使えないのはShadowの値ぐらいなので使えないパターンはなし
            else
            {

                //CS機器では使用不可のファンクションを指定されたらエラー

                if (InvalidFunctionListForCS.Contains(functionalityName))
                {
                    // Same "ER2 " and 268435456 response as the LS rejection and the switch
                    // default. The only difference is which list triggered it.
                    var errorD = new ResponseDictionary();
                    errorD.Response.AddOrUpdate("ResponseCode", "ER2 ", (key, value) => value);
                    errorD.Response.AddOrUpdate("DeviceStatus", ((uint)Math.Pow(2, 28)).ToString(), (key, value) => value);
                    resultList = new List<ResponseDictionary>();
                    resultList.Add(errorD);
                    return resultList;
                }


            }





            // Each case creates a new engine and passes userIdentity, functionalityName and
            // inputSettings through unchanged, so engines that serve several names tell them apart
            // by functionalityName. Because of the checks above, the SET_CCF and GET_CCF cases are
            // reached only for LS-150 or LS-160. In the same way, SET_COLOR_MODE,
            // SET_COLOR_DISP_DIGIT, SET_COLOR_MODE_DISPLAY_ONOFF and their GET counterparts are
            // reached only for other ids.
            switch (functionalityName)
            {
                case "DEVICE_DISCONNECT":
                    var ruleEngine1 = new DisConnectRuleEngine();
                    resultList = ruleEngine1.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_REMOTE_MODE":
                    var ruleEngine2 = new GetRemoteModeRuleEngine();
                    resultList = ruleEngine2.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_TRIGGER_ONOFF":
                    var ruleEngine3 = new SetTriggerOnOffRuleEngine();
                    resultList = ruleEngine3.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_TRIGGER_ONOFF":
                    var ruleEngine4 = new GetTriggerOnOffRuleEngine();
                    resultList = ruleEngine4.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                // All six read names share one engine, which receives the exact name and so can
                // choose what to include in the response.
                case "READ_LATEST_DATA":
                case "READ_LATEST_DATA_INCLUDE_TARGET":
                case "READ_LATEST_DATA_INCLUDE_CONDITION":
                case "READ_LATEST_DATA_ALL_COLOR_SPACE":
                case "READ_LATEST_NON_USER_CALIBRATED_DATA":
                case "READ_DISPLAY_VALUE":
                    var ruleEngine5 = new GetCurrentMeasurementValueRuleEngine();
                    resultList = ruleEngine5.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "READ_SAMPLE_DATA":
                case "READ_SAMPLE_DATA_INCLUDE_TARGET":
                case "READ_SAMPLE_DATA_INCLUDE_CONDITION":
                case "READ_SAMPLE_DATA_ALL_COLOR_SPACE":
                case "GET_SAMPLE_COLOR_VALUE_CALIB_DATA":
                    var ruleEngine6 = new ReadSampleDataRuleEngine();
                    resultList = ruleEngine6.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "READ_RANGE_SAMPLE_DATA":
                    var ruleEngine7 = new ReadRangeSampleDataRuleEngine();
                    resultList = ruleEngine7.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_PEAK_VALLEY":
                    var ruleEngine8 = new SetPeakValleyRuleEngine();
                    resultList = ruleEngine8.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_MEASUREMENT_TIME":
                    var ruleEngine9 = new SetMeasurementTimeRuleEngine();
                    resultList = ruleEngine9.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_SYNC_MODE":
                    var ruleEngine10 = new SetSyncModeRuleEngine();
                    resultList = ruleEngine10.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_CLOSE_UP_LENS":
                    var ruleEngine11 = new SetCloseUpLensRuleEngine();
                    resultList = ruleEngine11.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_CONVERTER_LENS":
                    var ruleEngine12 = new SetConverterLensRuleEngine();
                    resultList = ruleEngine12.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_CURRENT_COLOR_VALUE_CALIB_CH":
                    var ruleEngine13 = new SetCurrentColorValueCalibChRuleEngine();
                    resultList = ruleEngine13.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_CCF":
                    var ruleEngine14 = new SetCCFRuleEngine();
                    resultList = ruleEngine14.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                // Every measurement-condition getter goes to one engine, while each matching
                // setter has its own engine in the cases above.
                case "GET_PEAK_VALLEY":
                case "GET_MEASUREMENT_TIME":
                case "GET_SYNC_MODE":
                case "GET_CLOSE_UP_LENS":
                case "GET_CONVERTER_LENS":
                case "GET_CURRENT_COLOR_VALUE_CALIB_CH":
                case "GET_CCF":
                    var ruleEngine15 = new GetMeasurementConditionRuleEngine();
                    resultList = ruleEngine15.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_CURRENT_TARGET_CH":
                    var ruleEngine16 = new SetCurrentTargetChRuleEngine();
                    resultList = ruleEngine16.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_DISPLAY_TYPE":
                    var ruleEngine17 = new SetDisplayTypeRuleEngine();
                    resultList = ruleEngine17.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_COLOR_MODE":
                    var ruleEngine18 = new SetColorModeRuleEngine();
                    resultList = ruleEngine18.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_COLOR_DISP_DIGIT":
                    var ruleEngine19 = new SetColorDispDigitRuleEngine();
                    resultList = ruleEngine19.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_LUMINANCE_UNIT":
                    var ruleEngine20 = new SetLuminanceUnitRuleEngine();
                    resultList = ruleEngine20.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_COLOR_MODE_DISPLAY_ONOFF":
                    var ruleEngine21 = new SetColorModeDisplayOnOffRuleEngine();
                    resultList = ruleEngine21.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                // The observation-condition getters are grouped the same way. For an LS
                // instrument, GET_COLOR_MODE is still routed here, because only the
                // COLOR_DISP_DIGIT and DISPLAY_ONOFF getters are on the LS list.
                case "GET_CURRENT_TARGET_CH":
                case "GET_DISPLAY_TYPE":
                case "GET_COLOR_MODE":
                case "GET_COLOR_DISP_DIGIT":
                case "GET_LUMINANCE_UNIT":
                case "GET_COLOR_MODE_DISPLAY_ONOFF":
                    var ruleEngine23 = new GetObservationConditionRuleEngine();
                    resultList = ruleEngine23.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_BACK_LIGHT_ONOFF":
                    var ruleEngine24 = new SetBackLightOnOffRuleEngine();
                    resultList = ruleEngine24.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_BACK_LIGHT_LEVEL":
                    var ruleEngine25 = new SetBackLightLevelRuleEngine();
                    resultList = ruleEngine25.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_DATE_TIME":
                    var ruleEngine26 = new SetDateTimeRuleEngine();
                    resultList = ruleEngine26.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_DATE_FORMAT":
                    var ruleEngine27 = new SetDateFormatRuleEngine();
                    resultList = ruleEngine27.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_TOGGLE_ONOFF":
                    var ruleEngine28 = new SetToggleOnOffRuleEngine();
                    resultList = ruleEngine28.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                // The device-setting getters share one engine, and each matching setter has its
                // own case.
                case "GET_BACK_LIGHT_ONOFF":
                case "GET_BACK_LIGHT_LEVEL":
                case "GET_DATE_TIME":
                case "GET_DATE_FORMAT":
                case "GET_TOGGLE_ONOFF":
                    var ruleEngine29 = new GetDeviceSettingRuleEngine();
                    resultList = ruleEngine29.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "MEASURE":
                    var ruleEngine30 = new MeasurementRuleEngine();
                    resultList = ruleEngine30.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                // One reading of an average or interval measurement (Selretec.BusinessWorkflow AverageIntervalMeasure):
                // measure, wait while the instrument measures, then read the latest data.
                case "MEASURE_SAMPLE_AVERAGE":
                case "MEASURE_SAMPLE_INTERVAL":
                case "MEASURE_SAMPLE_INT_AVG":
                case "MEASURE_TARGET_AVERAGE":
                case "MEASURE_TARGET_INTERVAL":
                case "MEASURE_TARGET_INT_AVG":
                    // The MEASURE call's result is discarded, so the list returned for these six
                    // names is always the READ_LATEST_DATA output, even when the measure step
                    // reported an error. The LS and CS name checks above ran against the original
                    // MEASURE_* name, not against "MEASURE".
                    new MeasurementRuleEngine().Execute(userIdentity, "MEASURE", inputSettings);
                    // A new status engine is built on every pass. The loop keeps waiting only
                    // while some response has MeasurementState whose text is exactly "1"; a
                    // missing key or any other value ends it at once. There is no retry limit or
                    // timeout, so the loop ends only when the status changes.
                    while (new PollingMeasurementStatusRuleEngine().Execute(userIdentity, "POLLING_MEASUREMENT_STATUS", inputSettings)
                        .Any(r => r.Response.ContainsKey("MeasurementState") && r.Response["MeasurementState"].ToString() == "1"))
                    {
                        // Sleeping blocks the calling thread, so one call of this kind takes at
                        // least as long as the instrument reports a measurement in progress. For
                        // example, five passes with "1" add about 500 ms.
                        System.Threading.Thread.Sleep(100);
                    }
                    // The fixed name "READ_LATEST_DATA" is passed rather than the MEASURE_* name,
                    // so the read engine returns the same data it would for a direct
                    // READ_LATEST_DATA call with these settings.
                    resultList = new GetCurrentMeasurementValueRuleEngine().Execute(userIdentity, "READ_LATEST_DATA", inputSettings);
                    break;
                case "START_MEASUREMENT":
                    var ruleEngine31 = new StartMeasurementRuleEngine();
                    resultList = ruleEngine31.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "POLLING_MEASUREMENT":
                    var ruleEngine32 = new PollingMeasurementRuleEngine();
                    resultList = ruleEngine32.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "POLLING_MEASUREMENT_STATUS":
                    var ruleEngine33 = new PollingMeasurementStatusRuleEngine();
                    resultList = ruleEngine33.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "POLLING_UPLOADED_LATEST_MEAS_DATA":
                    var ruleEngine34 = new PollingUploadedLatestMeasDataRuleEngine();
                    resultList = ruleEngine34.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "STOP_MEASUREMENT":
                    var ruleEngine35 = new StopMeasurementRuleEngine();
                    resultList = ruleEngine35.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "WRITE_TARGET_DATA":
                    var ruleEngine36 = new WriteTargetDataRuleEngine();
                    resultList = ruleEngine36.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                // Both target reads share one engine, which uses functionalityName to choose
                // between stored target data and the input form of that data.
                case "READ_TARGET_DATA":
                case "READ_TARGET_INPUT_DATA":
                    var ruleEngine37 = new ReadTargetDataRuleEngine();
                    resultList = ruleEngine37.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "DELETE_TARGET_DATA":
                    var ruleEngine38 = new DeleteTargetDataRuleEngine();
                    resultList = ruleEngine38.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "DELETE_SAMPLE_DATA":
                    var ruleEngine39 = new DeleteSampleDataRuleEngine();
                    resultList = ruleEngine39.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_NO_OF_SAMPLE_DATA":
                    var ruleEngine40 = new GetNumberOfSampleDataRuleEngine();
                    resultList = ruleEngine40.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_COLOR_VALUE_CALIB_COEF":
                    var ruleEngine41 = new SetColorValueCalibCoefRuleEngine();
                    resultList = ruleEngine41.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                // The all-data and single-coefficient requests share one engine, which is told
                // apart again by functionalityName.
                case "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA":
                case "GET_COLOR_VALUE_CALIB_COEF":
                    var ruleEngine42 = new GetColorValueCalibCoefRuleEngine();
                    resultList = ruleEngine42.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "DELETE_COLOR_VALUE_CALIB_DATA":
                    var ruleEngine43 = new DeleteColorValueCalibDataRuleEngine();
                    resultList = ruleEngine43.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "CALC_AND_SET_COLOR_VALUE_CALIB_COEF":
                    var ruleEngine44 = new CalcAndSetColorValueCalibCoefRuleEngine();
                    resultList = ruleEngine44.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_DISPLAY_LANGUAGE":
                    var ruleEngine46 = new SetDisplayLanguageRuleEngine();
                    resultList = ruleEngine46.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                case "GET_DISPLAY_LANGUAGE":
                    var ruleEngine47 = new GetDisplayLanguageRuleEngine();
                    resultList = ruleEngine47.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_DATA_SAVE_MODE":
                    var ruleEngine48 = new SetDataSaveModeRuleEngine();
                    resultList = ruleEngine48.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_DATA_SAVE_MODE":
                    var ruleEngine49 = new GetDataSaveModeRuleEngine();
                    resultList = ruleEngine49.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_AUTO_POWER_OFF":
                    var ruleEngine50 = new SetAutoPowerOffRuleEngine();
                    resultList = ruleEngine50.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_AUTO_POWER_OFF":
                    var ruleEngine51 = new GetAutoPowerOffRuleEngine();
                    resultList = ruleEngine51.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_PERIODIC_CALIB_NOTIFY":
                    var ruleEngine52 = new SetPeriodicCalibNotifyRuleEngine();
                    resultList = ruleEngine52.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_PERIODIC_CALIB_NOTIFY":
                    var ruleEngine53 = new GetPeriodicCalibNotifyRuleEngine();
                    resultList = ruleEngine53.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_INSTRUMENT_STATUS":
                    var ruleEngine54 = new GetInstrumentStatusRuleEngine();
                    resultList = ruleEngine54.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_INSTRUMENT_ALL_SETTINGS":
                    var ruleEngine55 = new SetInstrumentAllSettingsRuleEngine();
                    resultList = ruleEngine55.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_INSTRUMENT_ALL_SETTINGS":
                    var ruleEngine56 = new GetInstrumentAllSettingsRuleEngine();
                    resultList = ruleEngine56.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_MAINTENANCE_INFO":
                    var ruleEngine57 = new SetMaintenanceInfoRuleEngine();
                    resultList = ruleEngine57.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_MAINTENANCE_INFO":
                    var ruleEngine58 = new GetMaintenanceInfoRuleEngine();
                    resultList = ruleEngine58.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "SET_SUPPORT_MEMO":
                    var ruleEngine59 = new SetSupportMemoRuleEngine();
                    resultList = ruleEngine59.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_SUPPORT_MEMO":
                    var ruleEngine60 = new GetSupportMemoRuleEngine();
                    resultList = ruleEngine60.Execute(userIdentity, functionalityName, inputSettings);
                    break;
                case "GET_DEVICE_INFO":
                    var ruleEngine61 = new GetDeviceInfoRuleEngine();
                    resultList = ruleEngine61.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                case "GET_AVAILABLE_TARGET_CH":
                    var ruleEngine62 = new GetAvailableTargetChRuleEngine();
                    resultList = ruleEngine62.Execute(userIdentity, functionalityName, inputSettings);
                    break;

                case "GET_AVAILABLE_COLOR_VALUE_CALIB_CH":
                    var ruleEngine63 = new GetAvailableColorValueCalibChRuleEngine();
                    resultList = ruleEngine63.Execute(userIdentity, functionalityName, inputSettings);
                    break;



                // Any name not matched above, including a misspelling or wrong case, ends here. It
                // is reported through the response rather than thrown, and no engine is contacted.
                default:
                    //ResponseCode = ER2 
                    var response = new ResponseDictionary();
                    // Same four-character "ER2 " code as the early rejections, trailing space
                    // included.
                    response.Response.AddOrUpdate("ResponseCode", "ER2 ", (key, value) => value);                    
                    // Gives the same "268435456" status string as the rejection paths, so all
                    // three error responses are identical.
                    response.Response.AddOrUpdate("DeviceStatus", ((uint)Math.Pow(2, 28)).ToString(), (key, value) => value);
                    resultList = new List<ResponseDictionary>();
                    resultList.Add(response);
                    break;


            }
            // Only the switch paths reach this point, and each has set resultList, either from an
            // engine or from the default error list.
            return resultList;

        }



        /// <summary>
        /// LSではColorSpaceの指定に制限があるため
        /// 指定値チェック
        /// </summary>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        private bool CheckColorSpaceByLs(Dictionary<string, Object> inputSettings)
        {
            // Starts as true so that a missing dictionary or a missing colour-space key counts as
            // acceptable.
            bool returnFlg = true;

            var colorSpace = string.Empty;
            var correctionColorSpace = string.Empty;

            // With no settings there is nothing to check, so the caller goes on and lets the
            // chosen engine handle the null input.
            if (inputSettings == null)
            {
                return returnFlg;
            }

            // The keys are tried in a fixed priority, and only the first one present is checked.
            // For example, ColorSpace "5" together with TargetColorSpace "3" returns true, because
            // TargetColorSpace is never read. A key whose value is null throws
            // NullReferenceException from ToString.
            if (inputSettings.ContainsKey("ColorSpace"))
            {
                colorSpace = inputSettings["ColorSpace"].ToString();
            }
            else if (inputSettings.ContainsKey("TargetColorSpace"))
            {
                // Reached only when ColorSpace is absent.
                colorSpace = inputSettings["TargetColorSpace"].ToString();
            }
            else if (inputSettings.ContainsKey("UserCalibrationColorSpace"))
            {
                // Reached only when neither ColorSpace nor TargetColorSpace is present.
                colorSpace = inputSettings["UserCalibrationColorSpace"].ToString();
            }
            else if (inputSettings.ContainsKey("UserCalibrationMasterColorSpace"))
            {
                // Lowest priority. If none of the four keys is present, colorSpace stays empty.
                colorSpace = inputSettings["UserCalibrationMasterColorSpace"].ToString();
            }





            //指定などはCSAutoとする
            if (string.IsNullOrEmpty(colorSpace))
            {
                // An empty result, from no matching key or from a value whose text is "", passes
                // the check.
                returnFlg = true;
            }
            //ＣＩＥＬａｂｈのみ使用可能
            else if (colorSpace.Equals(5.ToString()) == false)
            {
                // The value is compared as text with "5", so an int 5 or the string "5" passes,
                // while "05", " 5" or "3" fail. On failure Execute throws ArgumentException.
                returnFlg = false;
            }

            // True means Execute may go on to the function checks and the switch; false makes
            // Execute throw before any engine runs.
            return returnFlg;


        }




    }
}
