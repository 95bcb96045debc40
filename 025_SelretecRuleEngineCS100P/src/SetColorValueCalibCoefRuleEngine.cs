/*
 * Writes a user calibration record to the device with one UDTS command, parameter block 0. It
 * checks or fills in the data name, stamps the record with the local clock, and fills the master
 * XYZ values of all four colors with fixed defaults, while measured data, master color values and
 * the nine coefficients come from inputSettings. An invalid name ends the call early with a
 * locally built error response, and no command is sent.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetColorValueCalibCoefRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<UDTS>
            string commandId = "UDTS";
            ////<ICommand Id="UDTS" Name="SetColorValueCalibCoef" Description="Sets the color value calibration coefficient (user calibration).">
            string inputParamBlockId = "0";
            DateTime dateTime = DateTime.Now;

            // The year keeps all but its first digit: a year string "1234" becomes "234" and then
            // the integer 234. The month, day and time come from the same DateTime.Now reading, so
            // all parts agree.
            int year = Convert.ToInt32(Convert.ToString(dateTime.Year).Remove(0, 1));

            /////// UserCalibraitonDataName
            if (inputSettings["UserCalibrationDataName"] == null)
            {
                // A null name is replaced by the text ByteHelper.ByteToString makes from 12 zero
                // bytes, and that text is written back into the caller's inputSettings.
                byte[] bUserCalibrationDataName = new byte[12];
                inputSettings["UserCalibrationDataName"] = ByteHelper.ByteToString(bUserCalibrationDataName, 0, 12);
            }
            else
            {
                // A name with any character outside the checked range returns at once with a
                // single response whose ResponseCode is "ER2 " (with a trailing space) and whose
                // DeviceStatus is 2^31, written as "2147483648"; the device is not contacted.
                if (!CheckIdStringRange(inputSettings["UserCalibrationDataName"].ToString()))
                {
                    ResponseDictionary outputResponse = new ResponseDictionary();
                    outputResponse.Response.AddOrUpdate("ResponseCode", "ER2 ", (key, value) => value);
                    outputResponse.Response.AddOrUpdate("DeviceStatus", ((uint)Math.Pow(2, 31)).ToString(), (key, value) => value);
                    outputResponseDict.Add(outputResponse);
                    return outputResponseDict;
                }
            } //// // Double-byte mode is not supported. 

            // Used for every master XYZ triple below, so W, R, G and B all get X 10.0, Y 11.0 and
            // Z 12.0 whatever the input holds.
            object[] defaultMasterValue = new object[] { 10.0, 11.0, 12.0 };


            List<InputParameter> inputParamList = new List<InputParameter>();
            // Every key read from inputSettings must be present, namely UserCalibrationNo,
            // UserCalibrationType, the four measured data, the four master color values and the
            // nine coefficients, or the indexer throws before UDTS is sent. Both color space
            // entries carry the literal text "ColorSpace".
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { 
                { "UserCalibrationNo" ,inputSettings["UserCalibrationNo"] },
                { "UserCalibrationDataName", inputSettings["UserCalibrationDataName"] },
                { "UserCalibration_Year" ,year},
                { "UserCalibration_Month", dateTime.Month },
                { "UserCalibration_Date",dateTime.Day },
                { "UserCalibration_Hour",dateTime.Hour},
                { "UserCalibration_Minute",dateTime.Minute},
                { "UserCalibration_Second",dateTime.Second},
                { "UserCalibrationType" ,inputSettings["UserCalibrationType"]},
                { "UserCalibrationMeasDataColorSpace", "ColorSpace" },
                { "UserCalibrationMeasDataW" ,inputSettings["UserCalibrationMeasDataW"]},
                { "UserCalibrationMeasDataR" ,inputSettings["UserCalibrationMeasDataR"]},
                { "UserCalibrationMeasDataG" ,inputSettings["UserCalibrationMeasDataG"]},
                { "UserCalibrationMeasDataB" ,inputSettings["UserCalibrationMeasDataB"]},
                { "UserCalibrationMasterColorSpace" ,"ColorSpace"},
                { "UserCalibrationMasterColorValueW" ,inputSettings["UserCalibrationMasterColorValueW"]},
                { "UserCalibrationMasterColorValueR" ,inputSettings["UserCalibrationMasterColorValueR"]},
                { "UserCalibrationMasterColorValueG" ,inputSettings["UserCalibrationMasterColorValueG"]},
                { "UserCalibrationMasterColorValueB" ,inputSettings["UserCalibrationMasterColorValueB"]},
                //// WHITE
                { "UserCalibrationMasterValueWX" ,defaultMasterValue[0]},
                { "UserCalibrationMasterValueWY" ,defaultMasterValue[1]},
                { "UserCalibrationMasterValueWZ" ,defaultMasterValue[2]},
                ////RED
                { "UserCalibrationMasterValueRX" ,defaultMasterValue[0] },
                { "UserCalibrationMasterValueRY" ,defaultMasterValue[1] },
                { "UserCalibrationMasterValueRZ" ,defaultMasterValue[2] },
                ////GREEN
                { "UserCalibrationMasterValueGX" ,defaultMasterValue[0]},
                { "UserCalibrationMasterValueGY" ,defaultMasterValue[1]},
                { "UserCalibrationMasterValueGZ" ,defaultMasterValue[2]},
                ////BLUE
                { "UserCalibrationMasterValueBX" ,defaultMasterValue[0]},
                { "UserCalibrationMasterValueBY" ,defaultMasterValue[1]},
                { "UserCalibrationMasterValueBZ" ,defaultMasterValue[2]},
                ////CALIBRATION COEFFICIENTS
                { "UserCalibrationCoefficientX1" ,inputSettings["UserCalibrationCoefficientX1"]},
                { "UserCalibrationCoefficientX2" ,inputSettings["UserCalibrationCoefficientX2"]},
                { "UserCalibrationCoefficientX3" ,inputSettings["UserCalibrationCoefficientX3"]},
                { "UserCalibrationCoefficientY1" ,inputSettings["UserCalibrationCoefficientY1"]},
                { "UserCalibrationCoefficientY2" ,inputSettings["UserCalibrationCoefficientY2"]},
                { "UserCalibrationCoefficientY3" ,inputSettings["UserCalibrationCoefficientY3"]},
                { "UserCalibrationCoefficientZ1" ,inputSettings["UserCalibrationCoefficientZ1"]},
                { "UserCalibrationCoefficientZ2" ,inputSettings["UserCalibrationCoefficientZ2"]},
                { "UserCalibrationCoefficientZ3" ,inputSettings["UserCalibrationCoefficientZ3"]}};
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }

        /// <summary>
        /// validate 
        /// </summary>
        /// <param name="idstr"></param>
        /// <returns></returns>
        private bool CheckIdStringRange(string idstr)
        {
            // Accepts a character that is a digit or lies from 'A' to '~', which takes in upper
            // and lower case letters and symbols such as '[', '_' and '{'; a space, '-', '.' or
            // any non-ASCII character fails. An empty string passes because the loop never runs.
            foreach (char c in idstr)
            {
                if ('0' <= c && c <= '9') continue;
                if ('A' <= c && c <= '~') continue;
                return false;
            }
            return true;
        }
    }
}
