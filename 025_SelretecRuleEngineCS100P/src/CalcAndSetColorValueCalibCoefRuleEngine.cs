/*
 * Registers a user calibration on the instrument by reshaping the caller's settings into one flat
 * set of calibration parameters and sending them as a single UDTS command. Execute first expands
 * the calibration coefficient list into nine named entries through CoefConvertToOfficialKey. It
 * then normalizes the calibration data name, and a name with characters outside printable ASCII is
 * rejected before anything is sent. For two instrument IDs the white master and measured values
 * are cut down to their Y component. The parameters, stamped with the current local time, pass
 * through DeviceResponseService.UpdateInputParameterList and ExecuteCommandTerminateIfError, which
 * fill the response list that Execute returns.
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
    /// 測定光源に合わせた校正演算及び登録実行(旧機種ＩＦ)
    /// </summary>
    public class CalcAndSetColorValueCalibCoefRuleEngine
    {

        /// <summary>
        /// Set from the argument at the start of each Execute call, so on a shared instance it
        /// holds the identity of the latest call.
        /// </summary>
        private UserIdentity userIdentity;

        /// <summary>
        /// 測定光源に合わせた校正演算及び登録を行う
        /// </summary>
        /// <param name="userIdentity"></param>
        /// <param name="functionalityName"></param>
        /// <param name="inputSettings"></param>
        /// <returns></returns>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            var outputResponseDictList = new List<ResponseDictionary>();
            string commandId = "UDTS";
            string inputParamBlockId = "0";
            var nowDate = DateTime.Now;
            // Removes the first character of the year string, so a four-digit year keeps only its
            // last three digits; Convert.ToInt32 then drops any leading zero, so "005" becomes 5.
            string nowYear = nowDate.Year.ToString().Remove(0, 1);
            int iYear = Convert.ToInt32(nowYear);
            // inputSettings must be supplied despite its null default, and every key read here
            // must be present or the indexer throws. Each of these four arrays is read at indexes
            // 0 to 2 when ParamDict is built, so each needs at least three elements.
            double[] ArrayDoubleX = (double[])inputSettings["WhiteUserCalibrationMasterValue"];
            double[] ArrayDoubleY = (double[])inputSettings["RedUserCalibrationMasterValue"];
            double[] ArrayDoubleZ = (double[])inputSettings["GreenUserCalibrationMasterValue"];
            double[] ArrayDoubleTemp = (double[])inputSettings["BlueUserCalibrationMasterValue"];
            //校正係数の変換(インプットパラメータは公式キーとなる。)
            CoefConvertToOfficialKey(ref inputSettings);
            //cs100のみの設定
            if (inputSettings["UserCalibrationDataName"] == null)
            {
                // A null name is replaced by an empty string and sent in that form.
                inputSettings["UserCalibrationDataName"] = "";
            }
            else if (inputSettings["UserCalibrationDataName"].ToString() == "")
            {
                // An empty name is replaced by the string ByteHelper.ByteToString builds from
                // twelve zero bytes.
                byte[] id = new byte[12];
                inputSettings["UserCalibrationDataName"] = ByteHelper.ByteToString(id, 0, 12);
            }

            else if (CheckIdStringRange(inputSettings["UserCalibrationDataName"].ToString()) == false)
            {  
                // Reached when the name holds any character outside 0x20 to 0x7E. No command is
                // sent, and the only response has ResponseCode "ER2 " (with its trailing space)
                // and DeviceStatus set to bit 31, 2^31 = 2147483648, written as a string. The
                // coefficient keys added by CoefConvertToOfficialKey stay in the caller's
                // dictionary even on this early return.
                var preTreatResult = new ResponseDictionary();
                preTreatResult.Response.AddOrUpdate(
                    "ResponseCode",
                     "ER2 ",
                    (key, value) => value
                );
                preTreatResult.Response.AddOrUpdate(
                    "DeviceStatus",
                    ((uint)Math.Pow(2, 31)).ToString(),
                    (key, value) => value
                );
                outputResponseDictList.Add(preTreatResult);
                return outputResponseDictList;
            }
            // For these two instrument IDs the color space is forced to 0. The white master and
            // measured arrays are replaced by three-element arrays holding element 1 of the
            // original, then 0 and 1, so a master of {20, 30, 40} becomes {30, 0, 1}. The
            // replacements are written back into the caller's dictionary.
            if (userIdentity.InstrumentId.Equals("LS-150") || userIdentity.InstrumentId.Equals("LS-160"))
            {
                inputSettings["ColorSpace"] = 0;
                double[] TempArrayDoubleWhite = (double[])inputSettings["UserCalibrationMasterColorValueW"];
                double[] MasterValueW = { TempArrayDoubleWhite[1], 0, 1 };//Y,0,1
                inputSettings["UserCalibrationMasterColorValueW"] = MasterValueW;
                double[] TempMeasDataW = (double[])inputSettings["UserCalibrationMeasDataW"];
                double[] MeasDataW = { TempMeasDataW[1], 0, 1 };//Y,0,1
                inputSettings["UserCalibrationMeasDataW"] = MeasDataW;
            }

            var buildParamList = new List<InputParameter>();
            // Maps each device parameter name to its value. The master values from the four arrays
            // are split by index 0, 1 and 2 into the X, Y and Z entries. All date and time parts
            // come from the single nowDate read, so they agree with each other.
            var ParamDict = new Dictionary<string, object>
            {
                { "UserCalibrationNo",inputSettings["UserCalibrationNo"] },
                { "UserCalibrationDataName",inputSettings["UserCalibrationDataName"] },

                { "UserCalibration_Year",iYear },
                { "UserCalibration_Month",nowDate.Month},
                { "UserCalibration_Date",nowDate.Day },
                { "UserCalibration_Hour",nowDate.Hour},
                { "UserCalibration_Minute",nowDate.Minute },
                { "UserCalibration_Second",nowDate.Second },

                { "UserCalibrationType",inputSettings["UserCalibrationType"] },
                { "UserCalibrationMeasDataColorSpace",inputSettings["ColorSpace"] },
                { "UserCalibrationMeasDataW",inputSettings["UserCalibrationMeasDataW"] },
                { "UserCalibrationMeasDataR",inputSettings["UserCalibrationMeasDataR"] },
                { "UserCalibrationMeasDataG",inputSettings["UserCalibrationMeasDataG"] },
                { "UserCalibrationMeasDataB",inputSettings["UserCalibrationMeasDataB"] },
                { "UserCalibrationMasterColorSpace",inputSettings["ColorSpace"] },
                { "UserCalibrationMasterColorValueW",inputSettings["UserCalibrationMasterColorValueW"] },
                { "UserCalibrationMasterColorValueR",inputSettings["UserCalibrationMasterColorValueR"] },
                { "UserCalibrationMasterColorValueG",inputSettings["UserCalibrationMasterColorValueG"] },
                { "UserCalibrationMasterColorValueB",inputSettings["UserCalibrationMasterColorValueB"] },
                { "UserCalibrationMasterValueWX",ArrayDoubleX[0] },
                { "UserCalibrationMasterValueWY",ArrayDoubleX[1] },
                { "UserCalibrationMasterValueWZ",ArrayDoubleX[2] },
                { "UserCalibrationMasterValueRX",ArrayDoubleY[0] },
                { "UserCalibrationMasterValueRY",ArrayDoubleY[1] },
                { "UserCalibrationMasterValueRZ",ArrayDoubleY[2] },
                { "UserCalibrationMasterValueGX",ArrayDoubleZ[0] },
                { "UserCalibrationMasterValueGY",ArrayDoubleZ[1] },
                { "UserCalibrationMasterValueGZ",ArrayDoubleZ[2] },
                { "UserCalibrationMasterValueBX",ArrayDoubleTemp[0] },
                { "UserCalibrationMasterValueBY",ArrayDoubleTemp[1] },
                { "UserCalibrationMasterValueBZ",ArrayDoubleTemp[2] },
                { "UserCalibrationCoefficientX1",inputSettings["UserCalibrationCoefficientX1"] },
                { "UserCalibrationCoefficientX2",inputSettings["UserCalibrationCoefficientX2"] },
                { "UserCalibrationCoefficientX3",inputSettings["UserCalibrationCoefficientX3"] },
                { "UserCalibrationCoefficientY1",inputSettings["UserCalibrationCoefficientY1"] },
                { "UserCalibrationCoefficientY2",inputSettings["UserCalibrationCoefficientY2"] },
                { "UserCalibrationCoefficientY3",inputSettings["UserCalibrationCoefficientY3"] },
                { "UserCalibrationCoefficientZ1",inputSettings["UserCalibrationCoefficientZ1"] },
                { "UserCalibrationCoefficientZ2",inputSettings["UserCalibrationCoefficientZ2"] },
                { "UserCalibrationCoefficientZ3",inputSettings["UserCalibrationCoefficientZ3"] }


            };

            // Builds the parameter list for block "0" from ParamDict and then sends it as UDTS.
            // The response list is passed by ref, so the service can add to it or replace it, and
            // Execute returns whatever the list holds afterwards.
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

        /// <summary>
        /// Expands the UserCalibrationCoefficient list into nine entries, X1 to Z3, in
        /// inputSettings. One value fills only Y2. Three values go on the diagonal, so {1.1, 1.2,
        /// 1.3} gives X1 = 1.1, Y2 = 1.2 and Z3 = 1.3 with the other six set to 0. Nine values are
        /// copied in row order X1, X2, X3, Y1 and onward. Any other count, including zero, throws
        /// ArgumentException. Dictionary.Add throws when a key already exists, so a dictionary that
        /// has been through this method can't be passed again.
        /// </summary>
        private void CoefConvertToOfficialKey(ref Dictionary<string, object> inputSettings)
        {
            // The value must be a List<double>; any other type makes the cast throw
            // InvalidCastException.
            var coef = (List<double>)inputSettings["UserCalibrationCoefficient"];
            switch (coef.Count)
            {
                case 1:
                    inputSettings.Add("UserCalibrationCoefficientX1", 0);
                    inputSettings.Add("UserCalibrationCoefficientX2", 0);
                    inputSettings.Add("UserCalibrationCoefficientX3", 0);
                    inputSettings.Add("UserCalibrationCoefficientY1", 0);
                    inputSettings.Add("UserCalibrationCoefficientY2", coef[0]);
                    inputSettings.Add("UserCalibrationCoefficientY3", 0);
                    inputSettings.Add("UserCalibrationCoefficientZ1", 0);
                    inputSettings.Add("UserCalibrationCoefficientZ2", 0);
                    inputSettings.Add("UserCalibrationCoefficientZ3", 0);
                    break;
                case 3:
                    inputSettings.Add("UserCalibrationCoefficientX1", coef[0]);
                    inputSettings.Add("UserCalibrationCoefficientX2", 0);
                    inputSettings.Add("UserCalibrationCoefficientX3", 0);
                    inputSettings.Add("UserCalibrationCoefficientY1", 0);
                    inputSettings.Add("UserCalibrationCoefficientY2", coef[1]);
                    inputSettings.Add("UserCalibrationCoefficientY3", 0);
                    inputSettings.Add("UserCalibrationCoefficientZ1", 0);
                    inputSettings.Add("UserCalibrationCoefficientZ2", 0);
                    inputSettings.Add("UserCalibrationCoefficientZ3", coef[2]);
                    break;
                case 9:
                    inputSettings.Add("UserCalibrationCoefficientX1", coef[0]);
                    inputSettings.Add("UserCalibrationCoefficientX2", coef[1]);
                    inputSettings.Add("UserCalibrationCoefficientX3", coef[2]);
                    inputSettings.Add("UserCalibrationCoefficientY1", coef[3]);
                    inputSettings.Add("UserCalibrationCoefficientY2", coef[4]);
                    inputSettings.Add("UserCalibrationCoefficientY3", coef[5]);
                    inputSettings.Add("UserCalibrationCoefficientZ1", coef[6]);
                    inputSettings.Add("UserCalibrationCoefficientZ2", coef[7]);
                    inputSettings.Add("UserCalibrationCoefficientZ3", coef[8]);
                    break;
                default:
                    throw new ArgumentException("UserCalibrationCoefficient is Count Error.(CalcAndSetColorValueCalibCoefRuleEngine)");

            }
        }


        /// <summary>
        /// Returns true only when every character lies in the printable ASCII range from space
        /// (0x20) to tilde (0x7E). An empty string passes because the loop never runs. For example
        /// "A-1" passes, while a tab or any non-ASCII letter fails.
        /// </summary>
        private bool CheckIdStringRange(string idstr)
        {
            foreach (char value in idstr)
            {
                if (value < 0x20 || 0x7E < value)
                {
                   return false;
                }
            }
            return true;
        }
    }
}
