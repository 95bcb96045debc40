using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Linq;
using Selretec.ColorProxy;

namespace Selretec.BusinessWorkflow
{
    /// <summary>
    /// Holds no per-call state: every field is a lookup table built per instance and only read, and
    /// each method works on the dictionaries its caller passes in.
    /// </summary>
    public class CalculateService
    {
        #region Dictionary for linq

        // Data range error check in CS-150/160, LS-150/160
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> DataRangeDict = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>()
        { { "CS-150", new Dictionary<string, Dictionary<string, double>>()
                { { "csid_XYZ_X", new Dictionary<string, double>() { { "Upper", 999900 }, { "Lower", 0 } } },
                  { "csid_XYZ_Y", new Dictionary<string, double>() { { "Upper", 999900 }, { "Lower", 0 } } },
                  { "csid_XYZ_Z", new Dictionary<string, double>() { { "Upper", 999900 }, { "Lower", 0 } } },
                  { "csid_Yxy_Lv", new Dictionary<string, double>() { { "Upper", 999900 }, { "Lower", 0 } } },
                  { "csid_Yxy_x", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_Yxy_y", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_YuvD_u", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_YuvD_v", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_Tduv_JIS_T", new Dictionary<string, double>() { { "Upper", 99990 }, { "Lower", 1560 } } },
                  { "csid_Tduv_JIS_duv", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", -1 } } },
                  { "csid_Dominant_Wavelength", new Dictionary<string, double>() { { "Upper", 698 }, { "Lower", 366 } } },
                  { "csid_Complementary_Dominant_Wavelength", new Dictionary<string, double>() { { "Upper", -494 }, { "Lower", -569 } } },
                  { "csid_Excitation_Purity", new Dictionary<string, double>() { { "Upper", 100 }, { "Lower", 0 } } }
                }
        },
          { "CS-160", new Dictionary<string, Dictionary<string, double>>()
                { { "csid_XYZ_X", new Dictionary<string, double>() { { "Upper", 9999000 }, { "Lower", 0 } } },
                  { "csid_XYZ_Y", new Dictionary<string, double>() { { "Upper", 9999000 }, { "Lower", 0 } } },
                  { "csid_XYZ_Z", new Dictionary<string, double>() { { "Upper", 9999000 }, { "Lower", 0 } } },
                  { "csid_Yxy_Lv", new Dictionary<string, double>() { { "Upper", 9999000 }, { "Lower", 0 } } },
                  { "csid_Yxy_x", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_Yxy_y", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_YuvD_u", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_YuvD_v", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", 0 } } },
                  { "csid_Tduv_JIS_T", new Dictionary<string, double>() { { "Upper", 99990 }, { "Lower", 1560 } } },
                  { "csid_Tduv_JIS_duv", new Dictionary<string, double>() { { "Upper", 1 }, { "Lower", -1 } } },
                  { "csid_Dominant_Wavelength", new Dictionary<string, double>() { { "Upper", 698 }, { "Lower", 366 } } },
                  { "csid_Complementary_Dominant_Wavelength", new Dictionary<string, double>() { { "Upper", -494 }, { "Lower", -569 } } },
                  { "csid_Excitation_Purity", new Dictionary<string, double>() { { "Upper", 100 }, { "Lower", 0 } } }
                }
        },
          { "LS-150", new Dictionary<string, Dictionary<string, double>>()
                { { "csid_Yxy_Lv", new Dictionary<string, double>() { { "Upper", 999900 }, { "Lower", 0 } } },
                }
        },
          { "LS-160", new Dictionary<string, Dictionary<string, double>>()
                { { "csid_Yxy_Lv", new Dictionary<string, double>() { { "Upper", 9999000 }, { "Lower", 0 } } },
                }
        }};

        // This dictionary defines business unit for each instrument.
        private Dictionary<string, string> BusinessUnitDict = new Dictionary<string, string>()
            { { "CS-150", "IDS_BU_LIGHT" },
              { "CS-160", "IDS_BU_LIGHT" },
              { "LS-150", "IDS_BU_LIGHT" },
              { "LS-160", "IDS_BU_LIGHT" }
            };

        // This dictionary defines the color space that each instrument can calculate.
        private Dictionary<string, List<string>> InstrumentValidColorSpaceDict = new Dictionary<string, List<string>>()
            { { "CS-150", new List<string>(){ "0", "1", "2", "3", "4" } },
              { "CS-160", new List<string>(){ "0", "1", "2", "3", "4" } },
              { "LS-150", new List<string>(){ "5" } },
              { "LS-160", new List<string>(){ "5" } }
            };

        // This dictionary defines the colorspace type corresponding to the colorspace.
        private Dictionary<string, string> ColorSpaceGroupDict = new Dictionary<string, string>()
            { { "0", "XYZ_XYY_YUV_LVDC" },
              { "1", "XYZ_XYY_YUV_LVDC_UV" },
              { "2", "XYZ_XYY_YUV_LVDC_TDUV" },
              { "3", "XYZ_XYY_YUV_LVDC_XYZ" },
              { "4", "XYZ_XYY_YUV_LVDC_DWPE" },
              { "5", "XYZ_XYY_YUV_LVDC_LV" }
            };

        // This dictionary defines ColorSpace Parts name for each colorspace.
        private Dictionary<string, List<string>> ColorSpaceGroupIdDict = new Dictionary<string, List<string>>()
            { { "0", new List<string>() { "csid_Yxy_Lv", "csid_Yxy_x", "csid_Yxy_y" } },
              { "1", new List<string>() { "csid_Yxy_Lv", "csid_YuvD_u", "csid_YuvD_v" } },
              { "2", new List<string>() { "csid_Yxy_Lv", "csid_Tduv_JIS_T", "csid_Tduv_JIS_duv" } },
              { "3", new List<string>() { "csid_XYZ_X", "csid_XYZ_Y", "csid_XYZ_Z" } },
              { "4", new List<string>() { "csid_Yxy_Lv", "csid_Dominant_Wavelength", "csid_Excitation_Purity" } },
              { "5", new List<string>() { "csid_Yxy_Lv" } }
            };

        /// <summary>
        /// Output key names for each color space group, matched by position with the ids in
        /// ColorSpaceGroupIdDict; ConvertOutputData pairs the two lists index by index, so both
        /// lists must keep the same order and length for each key.
        /// </summary>
        private Dictionary<string, List<string>> ColorSpaceGroupPartsStrDict = new Dictionary<string, List<string>>()
            { { "0", new List<string>() { "Lv", "x", "y" } },
              { "1", new List<string>() { "Lv", "ud", "vd" } },
              { "2", new List<string>() { "Lv", "Tcp", "Duv" } },
              { "3", new List<string>() { "X", "Y", "Z" } },
              { "4", new List<string>() { "Lv", "Dw", "Pe" } },
              { "5", new List<string>() { "Lv" } }
            };

        /// <summary>
        /// Maps an internal id to a short key name; in the code shown it is used only by
        /// CalculateTargetColorValue, where the XYZ ids give the keys "X", "Y" and "Z".
        /// </summary>
        private Dictionary<string, string> ColorSpacePartsStrDict = new Dictionary<string, string>()
            { { "csid_XYZ_X", "X" },
              { "csid_XYZ_Y", "Y" },
              { "csid_XYZ_Z", "Z" },
              { "csid_Yxy_Lv", "Lv" },
              { "csid_Yxy_x", "x" },
              { "csid_Yxy_y", "y" },
              { "csid_YuvD_u", "u\'" },
              { "csid_YuvD_v", "v\'" },
              { "csid_Tduv_JIS_T", "Tcp" },
              { "csid_Tduv_JIS_duv", "Duv" },
              { "csid_Dominant_Wavelength", "Dw" },
              { "csid_Excitation_Purity", "Pe" }
            };

        /// <summary>
        /// Measured-data keys that each UserCalibrationType reads: "0" uses white only, "1" red,
        /// green and blue, "2" all four. The order matters, because ConvertValueXYZ puts type 1
        /// entries one slot later in the calc name lists.
        /// </summary>
        private Dictionary<string, List<string>> UserCalibrationValidMeasDataDict = new Dictionary<string, List<string>>()
            { { "0", new List<string>() { "UserCalibrationMeasDataW" } },
              { "1", new List<string>() { "UserCalibrationMeasDataR", "UserCalibrationMeasDataG", "UserCalibrationMeasDataB" } },
              { "2", new List<string>() { "UserCalibrationMeasDataW", "UserCalibrationMeasDataR", "UserCalibrationMeasDataG", "UserCalibrationMeasDataB" } }
            };

        /// <summary>
        /// Master value keys per UserCalibrationType, in the same order as the measured-data lists
        /// so that index n of both lists refers to the same color.
        /// </summary>
        private Dictionary<string, List<string>> UserCalibrationValidMasterValueDict = new Dictionary<string, List<string>>()
            { { "0", new List<string>() { "UserCalibrationMasterColorValueW" } },
              { "1", new List<string>() { "UserCalibrationMasterColorValueR", "UserCalibrationMasterColorValueG", "UserCalibrationMasterColorValueB" } },
              { "2", new List<string>() { "UserCalibrationMasterColorValueW", "UserCalibrationMasterColorValueR", "UserCalibrationMasterColorValueG", "UserCalibrationMasterColorValueB" } }
            };

        // """Not reference the dictionary directly, because the reference is too heavy."""
        private List<string> CalcMeasStrList = new List<string>() { "WhiteMeasurementData", "RedMeasurementData", "GreenMeasurementData", "BlueMeasurementData" };
        /// <summary>
        /// Settings keys that the coefficient calculations read, ordered white, red, green, blue to
        /// match CalcMeasStrList index by index; ColorValueCalculate and ConvertValueXYZ write into
        /// both lists by that shared index.
        /// </summary>
        private List<string> CalcMasterStrList = new List<string>() { "WhiteUserCalibrationMasterValue", "RedUserCalibrationMasterValue", "GreenUserCalibrationMasterValue", "BlueUserCalibrationMasterValue" };

        #endregion Dictionary for linq

        /// <summary>
        /// CS-150/160, LS-150/160 both have the data range error check feature, this function can check the colorvalue whether is out of the data range or not.
        /// </summary>
        /// <param name="instrumentId">Input Value:Instrument you are using</param>
        /// <param name="colorValueDict">Input Value:Colorvalue which need to be check</param>
        public bool IsInDataRange(string instrumentId, Dictionary<string, double> colorValueDict)
        {
            // For getting the data range dictionary
            Dictionary<string, Dictionary<string, double>> colorSpaceDataRangeDict = DataRangeDict[instrumentId];

            // Looking up the range table throws KeyNotFoundException for an instrument that is not
            // listed, and every key in colorValueDict must appear in that instrument's table. LS
            // instruments only list csid_Yxy_Lv, so passing them any other id throws. An empty
            // dictionary skips the loop and counts as in range.
            foreach (KeyValuePair<string, double> colorValue in colorValueDict)
            {
                // This is the table entry with the Upper and Lower bounds for one color value id.
                Dictionary<string, double> dataRange = colorSpaceDataRangeDict[colorValue.Key];
                // A negative dominant wavelength is checked against the complementary range of
                // -569 to -494 instead. For example, -500 passes, while -600 fails the lower
                // bound. A positive value keeps the 366 to 698 range.
                if (colorValue.Key == "csid_Dominant_Wavelength" && colorValue.Value<0)
                {
                    // The swap only changes which bounds are used; the value itself is checked
                    // unchanged.
                    dataRange = colorSpaceDataRangeDict["csid_Complementary_Dominant_Wavelength"];
                }
                
                // if data minus upper is more than 0, it is out of range. 
                if (dataRange["Upper"] < colorValue.Value)
                {
                    // Both bounds are inclusive: a chromaticity x of exactly 1 passes and 1.0001
                    // fails, and one failing value ends the check at once.
                    return false;
                }

                // if lower minus data is more than 0, it is out of range. 
                if (colorValue.Value < dataRange["Lower"])
                {
                    // The lower bound can be negative, as for Duv with its range of -1 to 1.
                    return false;
                }
            }

            // Reached only when every entry lies within its bounds.
            return true;
        }

        /// <summary>
        /// search in inputData whether the color value is still in the DataRangeDict or not.
        /// </summary>
        public bool IsInDataRange(string instrumentId, string colorSpace, List<List<double>> inputDataList)
        {
            // Gives the id names for each position of a row in the chosen color space; an unknown
            // color space key throws KeyNotFoundException.
            List<String> dataRangeList = ColorSpaceGroupIdDict[colorSpace];
            // Reused as a one-entry buffer so that each value is checked on its own by the
            // dictionary overload above.
            Dictionary<string, double> calcColorValueDict = new Dictionary<string, double>();

            // This data is arranged in colorvalue from Measurement/Master Color Space, cannot get the name of colorvalue with the index.
            foreach (List<double> inputData in inputDataList)
            {
                // Zip stops at the shorter sequence, so a row shorter than the id list only checks
                // its leading positions. A one-value row is always checked against the first id:
                // for color space "3" that is csid_XYZ_X, and for "5" it is csid_Yxy_Lv.
                foreach (var z in dataRangeList.Zip(inputData, (key, val) => new { key, val }))
                {
                    // Add would throw on a repeated key, which is why the buffer is cleared after
                    // each single-value check.
                    calcColorValueDict.Add(z.key, z.val);
                    if (!IsInDataRange(instrumentId, calcColorValueDict))
                    {
                        // The first value out of range stops the scan of all remaining rows.
                        return false;
                    }
                    // Clearing here leaves the buffer empty for the next pair; an early return
                    // skips this step, but the buffer is local.
                    calcColorValueDict.Clear();
                }
            }

            // Empty input, or rows that yield no pairs, count as in range.
            return true;
        }

        /// <summary>
        /// Computes one color space from the response XYZ and adds it to the response under the
        /// group name. The values are written before the error and range checks throw, so a caller
        /// that catches these exceptions still sees them.
        /// </summary>
        public void CalculateColorFromXYZ(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse)
        {
            if (!deviceJobResponse.OutputValue.ContainsKey("IdsObjReturnValue"))
            {
                // A missing response dictionary is reported before anything else is read.
                throw new ArgumentException("ResponseData is null.(CalculateColorFromXYZ)");
            }
            // The color space comes from the first settings key present, in priority order, and
            // must be valid for the instrument, or an ArgumentException is thrown.
            string colorSpace = GetColorSpaceString(userIdentity.InstrumentId, inputSettings);
            // The as cast returns null for a value that is not a Dictionary<string, object>, so
            // later lookups would throw NullReferenceException.
            var responseDataDict = deviceJobResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;

            // Read the sample data.
            List<List<double>> inputDataList = SetSampleXYZData(responseDataDict);

            // Do Calculation Start
            Dictionary<string, double> OutputData = new Dictionary<string, double>();
            // The value 1 means success; DoCalculateColorValues only replaces it when the proxy
            // reports another code.
            int errorInfo = 1;
            // For color space "3" and for LS instruments no proxy call is made, so errorInfo stays
            // 1 on those paths.
            OutputData = DoCalculateColorValues(userIdentity, colorSpace, inputDataList, ref errorInfo);
            // Do Calculation End

            // Extract the necessary keys from OutputData using the key that matches the colorspace and convert to string key format.
            Dictionary<string, object> colorValueDict = ConvertOutputData(colorSpace, OutputData);

            // If the LuminanceUnit value is passed, convert to fL value.
            if (inputSettings.ContainsKey("LuminanceUnit"))
            {
                // A LuminanceUnit of "0" leaves cd/m2 unchanged, and color space "3" is never
                // converted; otherwise only the "Lv" entry is converted.
                colorValueDict = ConvertValueToFlt(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), colorValueDict);
            }

            // Add throws if the group key is already there, so running this twice on the same
            // response fails at this point.
            responseDataDict.Add(ColorSpaceGroupDict[colorSpace], colorValueDict);

            // Stores the same dictionary object back, since the as cast did not copy it.
            deviceJobResponse.OutputValue["IdsObjReturnValue"] = responseDataDict;

            // Change Response status code if error occurs in DoCalculateColorValues().
            if (errorInfo != 1)
            {
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["ResponseCode"] = "ER2 ";
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["DeviceStatus"] = ((uint)Math.Pow(2, 15)).ToString();
                // The response is marked with "ER2 " (with its trailing space) and DeviceStatus
                // "32768", which is 2 to the power of 15, before the throw.
                // CalculateAllColorForRangeData matches the "CalculateColor is failed." prefix of
                // this message.
                throw new ArgumentException("CalculateColor is failed.(CalculateColorFromXYZ)");
            }

            // In calculation of colorSpace, if color value is out of data range, it is error.
            if (!IsInDataRange(userIdentity.InstrumentId, OutputData))
            {
                // The range check uses the unconverted internal ids, so bounds apply to Lv in
                // cd/m2 even after the response value was changed to fL.
                throw new System.ArgumentException("Color space value is out of range.");
            }
        }

        /// <summary>
        /// Runs the same computation twice: pass 0 on the sample XYZ and pass 1 on the target XYZ.
        /// Sample results go under the group name at the top level, and target results go under
        /// "TargetColorValue".
        /// </summary>
        public void CalculateColorFromSampleAndTargetXYZ(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse)
        {
            if (!deviceJobResponse.OutputValue.ContainsKey("IdsObjReturnValue"))
            {
                // Checked before any color space lookup, as in the other response-based methods.
                throw new ArgumentException("ResponseData is null.(CalculateColorFromSampleAndTargetXYZ)");
            }
            // Both passes use this single color space.
            string colorSpace = GetColorSpaceString(userIdentity.InstrumentId, inputSettings);
            var responseDataDict = deviceJobResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // One status slot per pass, indexed by roopCnt; only the sample slot is looked at
            // after the loop.
            int[] errorInfo = { 1, 1 };

            // Pass 1 reads and overwrites the result dictionary kept from pass 0 when TargetNo is
            // "0".
            Dictionary<string, double> colorValue = new Dictionary<string, double>();
            // Despite its name, this receives a copy of the pass 0 (sample) result, and the final
            // range check uses it.
            Dictionary<string, double> targetColorValue = new Dictionary<string, double>();
            // Holds the renamed, display-keyed result of the current pass.
            Dictionary<string, object> colorValueDict = new Dictionary<string, object>();

            // Double loop for Sample data and TargetColorValue data
            for (int roopCnt = 0; roopCnt < 2; roopCnt++)
            {
                // A fresh dictionary with only the keys for this pass is needed because
                // SetSampleXYZData checks "X" first. Passing the full response in pass 1 would
                // silently read the sample instead of the target.
                Dictionary<string, object> inputDataDict = new Dictionary<string, object>();

                // Get item for Sample data
                if (roopCnt == 0)
                {
                    // Read the sample data.
                    if (responseDataDict.ContainsKey("X"))
                    {
                        // Only X is tested for presence; a missing Y or Z throws
                        // KeyNotFoundException on the next lines.
                        inputDataDict.Add("X", responseDataDict["X"]);
                        inputDataDict.Add("Y", responseDataDict["Y"]);
                        inputDataDict.Add("Z", responseDataDict["Z"]);
                    }
                    else
                    {
                        // Thrown before anything is written to the response.
                        throw new ArgumentException("SampleData is null.(CalculateColorFromSampleAndTargetXYZ)");
                    }
                }
                // Get item for TargetColorValue data
                else
                {
                    // The target pass needs TargetValueX, TargetValueY and TargetValueZ in the
                    // response.
                    if (responseDataDict.ContainsKey("TargetValueX"))
                    {
                        inputDataDict.Add("TargetValueX", responseDataDict["TargetValueX"]);
                        inputDataDict.Add("TargetValueY", responseDataDict["TargetValueY"]);
                        inputDataDict.Add("TargetValueZ", responseDataDict["TargetValueZ"]);
                    }
                    else
                    {
                        // Thrown after the sample results were already added to the response in
                        // pass 0.
                        throw new ArgumentException("TargetData is null.(CalculateColorFromSampleAndTargetXYZ)");
                    }
                }

                // Yields a single row [X, Y, Z] taken from whichever key set this pass copied.
                var inputDataList = SetSampleXYZData(inputDataDict);

                // If TargetNo is 0, colorvalue is Max.
                if (roopCnt == 1 && responseDataDict["TargetNo"].ToString().Equals("0"))
                {
                    // Reached when TargetNo is "0" in pass 1 (a missing TargetNo key throws). Each
                    // id of the group is set to float.MaxValue, about 3.4e38, without calling the
                    // proxy and without fL conversion.
                    foreach (var objColorSpace in ColorSpaceGroupIdDict[colorSpace])
                    {
                        // This writes into the dictionary returned in pass 0; the sample copy kept
                        // for the range check is not affected.
                        colorValue[objColorSpace] = float.MaxValue;
                    }
                    // ConvertOutputData renames the ids of the group into display keys, so the
                    // target block still has the usual key set.
                    colorValueDict = ConvertOutputData(colorSpace, colorValue);
                }
                // Do Calculation Start
                else
                {
                    // Each pass records its proxy status in its own slot of errorInfo.
                    colorValue = DoCalculateColorValues(userIdentity, colorSpace, inputDataList, ref errorInfo[roopCnt]);
                    // Extract the necessary keys from OutputData using the key that matches the colorspace and convert to string key format.
                    colorValueDict = ConvertOutputData(colorSpace, colorValue);

                    // If the LuminanceUnit value is passed, convert to fL value.
                    if (inputSettings.ContainsKey("LuminanceUnit"))
                    {
                        // Sample and computed target values are converted the same way; only the
                        // float.MaxValue target skips this step.
                        colorValueDict = ConvertValueToFlt(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), colorValueDict);
                    }
                }
                // Do Calculation End

                if (roopCnt == 0)
                {
                    // Copy colorValue to targetColorValue, because colorValue is used later, too.
                    targetColorValue = new Dictionary<string, double>(colorValue);
                    // "Sample Color Space", this key is for colorValueDict.
                    responseDataDict.Add(ColorSpaceGroupDict[colorSpace], colorValueDict);
                }
                else
                {
                    // "TargetColorValue", this key is for targetColorValueDict.
                    var calcColorValueDict = new Dictionary<string, object>();
                    // The target values are nested one level deeper than the sample values:
                    // TargetColorValue, then the group name, then the part keys.
                    calcColorValueDict.Add(ColorSpaceGroupDict[colorSpace], colorValueDict);
                    // Add throws if TargetColorValue already exists in the response.
                    responseDataDict.Add("TargetColorValue", calcColorValueDict);
                }
            }

            // Same object as before; this reassignment does not copy.
            deviceJobResponse.OutputValue["IdsObjReturnValue"] = responseDataDict;

            // Change Response status code if error occurs in DoCalculateColorValues().
            if (errorInfo[0] != 1)
            {
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["ResponseCode"] = "ER2 ";
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["DeviceStatus"] = ((uint)Math.Pow(2, 15)).ToString();
                // Only the sample pass status can raise this error; a failing target pass status
                // is recorded in errorInfo[1] and not used.
                throw new ArgumentException("CalculateColor is failed.(CalculateColorFromSampleAndTargetXYZ)");
            }

            // In calculation of colorSpace, if color value is out of data range, it is error.
            if (!IsInDataRange(userIdentity.InstrumentId, targetColorValue))
            {
                // Checks the copied sample values, so this check never sees the target values or
                // the float.MaxValue placeholders.
                throw new System.ArgumentException("Color space value is out of range.");
            }
        }

        /// <summary>
        /// Runs CalculateAllColorFromXYZ on each "SampleNoN" sub-dictionary of the response and
        /// keeps partial results when a calculation or range failure occurs.
        /// </summary>
        public void CalculateAllColorForRangeData(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse)
        {
            // Sample numbers start at 1 and rise once per loop pass, so the keys SampleNo1 to
            // SampleNoCount are probed. With keys SampleNo1 and SampleNo3, Count is 2, so only
            // SampleNo1 and SampleNo2 are probed and SampleNo3 is never processed.
            int sampleNo = 0;
            Dictionary<string, object> outputDataDict = deviceJobResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;

            // Count includes any keys that are not samples, which raises how many numbers are
            // probed.
            for (int roopCnt = 0; roopCnt < outputDataDict.Count; roopCnt++)
            {
                // Incremented before the lookup so that the first key tried is SampleNo1.
                sampleNo++;
                // A separate response object per sample makes CalculateAllColorFromXYZ read and
                // write only that sample's dictionary.
                DeviceJobResponse calcColorResult = new DeviceJobResponse();
                Dictionary<string, object> inputDataDict = new Dictionary<string, object>();
                // A missing number is skipped, and the loop still advances to the next number.
                if (outputDataDict.ContainsKey(string.Format("SampleNo{0}", sampleNo)))
                {
                    // The sample dictionary itself is passed, not a copy, so the calculated color
                    // spaces are added straight into it.
                    inputDataDict = outputDataDict[string.Format("SampleNo{0}", sampleNo)] as Dictionary<string, object>;
                    // Wraps the sample under the key that CalculateAllColorFromXYZ expects.
                    calcColorResult.OutputValue.Add("IdsObjReturnValue", inputDataDict);
                    try
                    {
                        // May throw after it has already written results and status codes into the
                        // sample dictionary.
                        CalculateAllColorFromXYZ(userIdentity, inputSettings, ref calcColorResult);
                    }
                    catch (ArgumentException ex)
                    {
                        // These two message fragments cover the proxy status failure and the
                        // out-of-range failure; the sample keeps whatever was written before the
                        // throw.
                        if (ex.Message.Contains("CalculateColor is failed.") || ex.Message.Contains("Color space value is out of range."))
                        {
                            // do nothing
                        }
                        else
                        {
                            // Any other ArgumentException, such as a missing XYZ, stops the whole
                            // range.
                            throw ex;
                        }
                    }
                    // This is the same sample dictionary, now holding the added color space
                    // entries.
                    var resultDataDict = calcColorResult.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
                    // Setting an existing key through the indexer inside a for loop (not a
                    // foreach) keeps the dictionary valid for the following lookups.
                    outputDataDict[string.Format("SampleNo{0}", sampleNo)] = resultDataDict;
                }
            }

            // Same object as read at the start.
            deviceJobResponse.OutputValue["IdsObjReturnValue"] = outputDataDict;
        }

        /// <summary>
        /// Calculate all color using XYZ in ResponseData.
        /// </summary>
        /// <param name="input">If input is true, input data from inputSettings, others from ResponseData.</param>
        public void CalculateAllColorFromXYZ(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse, bool input = false)
        {
            // The color spaces to output are every space the instrument supports, for example "0"
            // to "4" for CS-150. An unknown instrument throws KeyNotFoundException.
            List<string> colorSpaceList = InstrumentValidColorSpaceDict[userIdentity.InstrumentId];
            var responseDataDict = new Dictionary<string, object>();
            var inputDataList = new List<List<double>>();
            // With input set to true the XYZ comes from inputSettings, and the results go into a
            // new empty dictionary that replaces IdsObjReturnValue.
            if (input)
            {
                // inputSettings must then hold X/Y/Z, TargetValueX/Y/Z or NonUserCalibratedX/Y/Z.
                inputDataList = SetSampleXYZData(inputSettings);
            }
            else
            {
                // This check only applies when reading from the response.
                if (!deviceJobResponse.OutputValue.ContainsKey("IdsObjReturnValue"))
                {
                    throw new ArgumentException("ResponseData is null.(CalculateAllColorFromXYZ)");
                }
                // Results are added into this existing response dictionary.
                responseDataDict = deviceJobResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
                // Uses the same key priority as above, applied to the response.
                inputDataList = SetSampleXYZData(responseDataDict);
            }

            // The value 1 means success, as in DoCalculateColorValues.
            int errorInfo = 1;
            // "CalcAll" asks the proxy for the union of all non-XYZ groups in one call. For LS
            // instruments DoCalculateColorValues instead returns just Lv, taken as the Y value.
            Dictionary<string, double> calcColorValue = DoCalculateColorValues(userIdentity, "CalcAll", inputDataList, ref errorInfo);
            // Holds the XYZ ids when the XYZ space is reached.
            List<string> colorSpaceGroupStr;
            Dictionary<string, object> colorValueDict;
            foreach (var colorSpace in colorSpaceList)
            {
                // XYZ
                if (colorSpace == 3.ToString())
                {
                    // The proxy is never asked for XYZ, so the raw input X, Y and Z are added
                    // under the XYZ ids before renaming.
                    colorSpaceGroupStr = ColorSpaceGroupIdDict[3.ToString()];
                    if (input)
                    {
                        // Values come from the same source as the input row: inputSettings when
                        // input is true.
                        calcColorValue.Add(colorSpaceGroupStr[0], Convert.ToDouble(inputSettings["X"]));
                        calcColorValue.Add(colorSpaceGroupStr[1], Convert.ToDouble(inputSettings["Y"]));
                        calcColorValue.Add(colorSpaceGroupStr[2], Convert.ToDouble(inputSettings["Z"]));
                    }
                    else
                    {
                        // Otherwise they come from the response; missing keys throw
                        // KeyNotFoundException.
                        calcColorValue.Add(colorSpaceGroupStr[0], Convert.ToDouble(responseDataDict["X"]));
                        calcColorValue.Add(colorSpaceGroupStr[1], Convert.ToDouble(responseDataDict["Y"]));
                        calcColorValue.Add(colorSpaceGroupStr[2], Convert.ToDouble(responseDataDict["Z"]));
                    }
                }

                // Extract the necessary keys from OutputData using the key that matches the colorspace and convert to string key format.
                colorValueDict = ConvertOutputData(colorSpace, calcColorValue);

                // If the LuminanceUnit value is passed, convert to fL value.
                if (inputSettings.ContainsKey("LuminanceUnit"))
                {
                    // Converts Lv only, per color space; XYZ is left unchanged.
                    colorValueDict = ConvertValueToFlt(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), colorValueDict);
                }

                // Each supported space is added under its group name; a key that already exists
                // throws.
                responseDataDict.Add(ColorSpaceGroupDict[colorSpace], colorValueDict);
            }
            // Written before the checks below, so a caller that catches their exceptions still has
            // the results.
            deviceJobResponse.OutputValue["IdsObjReturnValue"] = responseDataDict;

            // Change Response status code if error occurs in DoCalculateColorValues().
            if (errorInfo != 1)
            {
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["ResponseCode"] = "ER2 ";
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["DeviceStatus"] = ((uint)Math.Pow(2, 15)).ToString();
                // Same status marking and message prefix as CalculateColorFromXYZ, and
                // CalculateAllColorForRangeData relies on it.
                throw new ArgumentException("CalculateColor is failed.(CalculateAllColorFromXYZ)");
            }

            // In calculation of colorSpace, if color value is out of data range, it is error.
            if (!IsInDataRange(userIdentity.InstrumentId, calcColorValue))
            {
                // Every id in calcColorValue must appear in the instrument's range table, so this
                // checks all computed spaces together with the raw XYZ.
                throw new System.ArgumentException("Color space value is out of range.");
            }
        }

        private List<List<double>> SetSampleXYZData(Dictionary<string, object> inputDataDict)
        {
            List<List<double>> inputDataList = new List<List<double>>();
            List<double> XYZValue = new List<double>();

            // Only the X key of each set is tested; a missing Y or Z throws KeyNotFoundException.
            if (inputDataDict.ContainsKey("X"))
            {
                XYZValue.Add(Convert.ToDouble(inputDataDict["X"]));
                XYZValue.Add(Convert.ToDouble(inputDataDict["Y"]));
                XYZValue.Add(Convert.ToDouble(inputDataDict["Z"]));
            }
            else if (inputDataDict.ContainsKey("TargetValueX"))
            {
                XYZValue.Add(Convert.ToDouble(inputDataDict["TargetValueX"]));
                XYZValue.Add(Convert.ToDouble(inputDataDict["TargetValueY"]));
                XYZValue.Add(Convert.ToDouble(inputDataDict["TargetValueZ"]));
            }
            else if (inputDataDict.ContainsKey("NonUserCalibratedX"))
            {
                XYZValue.Add(Convert.ToDouble(inputDataDict["NonUserCalibratedX"]));
                XYZValue.Add(Convert.ToDouble(inputDataDict["NonUserCalibratedY"]));
                XYZValue.Add(Convert.ToDouble(inputDataDict["NonUserCalibratedZ"]));
            }
            else
            {
                // Thrown when none of the three sets is present.
                throw new ArgumentException("XYZ is null.(SetSampleXYZData)");
            }
            // Callers index this as inputDataList[0], so it always holds exactly one row.
            inputDataList.Add(XYZValue);

            // The list returned is newly built on each call.
            return inputDataList;
        }

        /// <summary>
        /// Returns color values keyed by internal id. XYZ and Lv are answered locally; all other
        /// spaces go through CalculateColorProxy. errorInfo is changed only when the proxy returns
        /// a status other than 1.
        /// </summary>
        public Dictionary<string, double> DoCalculateColorValues(UserIdentity userIdentity, string colorspace, List<List<double>> inputDataList, ref int errorInfo)
        {
            // Returned directly only on the XYZ path; other paths return a different dictionary.
            Dictionary<string, double> outputDataList = new Dictionary<string, double>();

            // colorspace == 3:XYZ, colorspace == 5:Lv, So any calculation isn't done.
            if (colorspace == 3.ToString())
            {
                // Color space "3" only labels row 0 with the XYZ ids; no conversion is done.
                return outputDataList = InputDataConvertToOutputData(colorspace, inputDataList);
            }
            // For color space "5", or for any request on an LS instrument (including "CalcAll"),
            // Lv is the Y value at index 1. For example, row [10, 250, 30] gives csid_Yxy_Lv =
            // 250.
            if (colorspace == 5.ToString() || userIdentity.InstrumentId == "LS-150" || userIdentity.InstrumentId == "LS-160")
            {
                // Only the first row is read; any further rows are ignored.
                outputDataList.Add("csid_Yxy_Lv", inputDataList[0][1]);
                // Returns before the proxy call, so errorInfo keeps its incoming value.
                return outputDataList;
            }

            // These initial objects are replaced by the next two assignments.
            CalculateColorData calcColorInputData = new CalculateColorData();
            CalculateColorData calcColorResultData = new CalculateColorData();

            // Builds the request, including which ids the proxy should return.
            calcColorInputData = SetCalculateColorInput(userIdentity, colorspace, inputDataList);
            // The proxy receives both the request and the user identity.
            calcColorResultData = CalculateColorProxy.CalculateColor(calcColorInputData, userIdentity);
            // Success keeps the caller's value, so a failure recorded earlier in the same variable
            // (as in AdjustMeasDataToMasterColorSpace's loop) is not reset.
            if (calcColorResultData.errorInfo != 1)
            {
                // Any non-1 proxy code is passed on unchanged to the caller.
                errorInfo = calcColorResultData.errorInfo;
            }

            // The proxy output is returned even when errorInfo reports a failure; callers add it
            // to the response before checking the status.
            return calcColorResultData.CalcColorOutputData;
        }

        /// <summary>
        /// Labels the positions of row 0 with the group's ids. For color space "0", row [100, 0.31,
        /// 0.33] becomes csid_Yxy_Lv 100, csid_Yxy_x 0.31 and csid_Yxy_y 0.33. A row shorter than
        /// the id list throws ArgumentOutOfRangeException.
        /// </summary>
        private Dictionary<string, double> InputDataConvertToOutputData(string colorspace, List<List<double>> inputDataList)
        {
            Dictionary<string, double> calcColorValue = new Dictionary<string, double>();
            var colorSpaceGroupStr = ColorSpaceGroupIdDict[colorspace];

            // The number of ids sets how many values are read, so extra row values are ignored.
            for (int roopCnt = 0; roopCnt < colorSpaceGroupStr.Count; roopCnt++)
            {
                calcColorValue.Add(colorSpaceGroupStr[roopCnt], inputDataList[0][roopCnt]);
            }

            return calcColorValue;
        }

        /// <summary>
        /// Returns the first color space key found, in the order ColorSpace, TargetColorSpace,
        /// UserCalibrationColorSpace, UserCalibrationMasterColorSpace, after checking it against
        /// the instrument's allowed list.
        /// </summary>
        private string GetColorSpaceString(string instrumentid, Dictionary<string, object> inputSettings)
        {
            string colorSpace = string.Empty;

            if (inputSettings.ContainsKey("ColorSpace"))
            {
                // ToString makes a boxed int 3 and the string "3" compare the same way in later
                // checks.
                colorSpace = inputSettings["ColorSpace"].ToString();
            }
            else if (inputSettings.ContainsKey("TargetColorSpace"))
            {
                colorSpace = inputSettings["TargetColorSpace"].ToString();
            }
            else if (inputSettings.ContainsKey("UserCalibrationColorSpace"))
            {
                colorSpace = inputSettings["UserCalibrationColorSpace"].ToString();
            }
            else if (inputSettings.ContainsKey("UserCalibrationMasterColorSpace"))
            {
                colorSpace = inputSettings["UserCalibrationMasterColorSpace"].ToString();
            }
            else
            {
                // Thrown when none of the four keys is present.
                throw new ArgumentException("ColorSpace is null.(GetColorSpaceString)");
            }

            // An unknown instrument id throws KeyNotFoundException at this lookup.
            List<string> validColorSpace = InstrumentValidColorSpaceDict[instrumentid];
            // The comparison is an exact string match: an LS-160 asking for "0" fails, and only
            // "5" is accepted for it.
            if (!validColorSpace.Contains(colorSpace))
            {
                throw new ArgumentException("Invalid colorspace error.(GetColorSpaceString)");
            }

            // Callers use this string to look up ColorSpaceGroupIdDict and the other tables.
            return colorSpace;
        }

        /// <summary>
        /// Fills the proxy request with the rows under "Sample", the ids to return, and the fixed
        /// settings for observer, illuminant and variation.
        /// </summary>
        private CalculateColorData SetCalculateColorInput(UserIdentity userIdentity, string colorspace, List<List<double>> inputDataList)
        {
            CalculateColorData calcColorInputData = new CalculateColorData();

            // Both collections are created here before being filled, so the request never reaches
            // the proxy with them missing.
            calcColorInputData.CalcColorInputData = new Dictionary<string, List<List<double>>>();
            calcColorInputData.ColorSpaceID = new List<string>();
            // All rows are passed under the one key "Sample".
            calcColorInputData.CalcColorInputData.Add("Sample", inputDataList);

            // For "CalcAll" the ids of every supported non-XYZ group are merged in order with
            // duplicates dropped. For a CS instrument that gives Lv, x, y, u', v', T, duv,
            // dominant wavelength and purity: 9 ids, with Lv appearing once.
            if (colorspace.Equals("CalcAll"))
            {
                List<string> colorSpaceList = InstrumentValidColorSpaceDict[userIdentity.InstrumentId];
                foreach (var colorSpace in colorSpaceList)
                {
                    // XYZ is skipped because its values are filled in by the caller from the
                    // input, not asked of the proxy.
                    if (!colorSpace.Equals(3.ToString()))
                    {
                        List<string> colorSpaceGroupStr = ColorSpaceGroupIdDict[colorSpace];
                        foreach (var objColorSpace in colorSpaceGroupStr)
                        {
                            if (!calcColorInputData.ColorSpaceID.Contains(objColorSpace))
                            {
                                calcColorInputData.ColorSpaceID.Add(objColorSpace);
                            }
                        }
                    }
                }
            }
            else
            {
                // A single color space asks for exactly its group ids in table order; an unknown
                // space throws KeyNotFoundException.
                List<string> colorSpaceGroupStr = ColorSpaceGroupIdDict[colorspace];
                foreach (var dataStr in colorSpaceGroupStr)
                {
                    calcColorInputData.ColorSpaceID.Add(dataStr);
                }
            }

            // Only the four listed instruments have a business unit; any other id throws here.
            calcColorInputData.BusinessUnit = BusinessUnitDict[userIdentity.InstrumentId];
            // The business unit is set first because GetDataType reads it.
            calcColorInputData.DataType = GetDataType(userIdentity.InstrumentId, calcColorInputData.BusinessUnit);
            // The variation, observer and illuminant are the same fixed values for every request.
            calcColorInputData.Variation = "IDS_SOFT_VARI_1";
            calcColorInputData.Observer = "IDS_OBS_02";
            calcColorInputData.Illuminant = "IDS_ILL_NONE";

            return calcColorInputData;
        }

        /// <summary>
        /// The four listed instruments always get IDS_DATA_XYZ. Any other id falls back to a
        /// spectral or other data type, chosen by the business unit.
        /// </summary>
        private string GetDataType(string instrumentId, string businessUnit)
        {
            // CS-150, CS-160, LS-150, LS-160 XYZ
            string dataType;
            switch (instrumentId)
            {
                case "CS-150":
                case "CS-160":
                case "LS-150":
                case "LS-160":
                    dataType = "IDS_DATA_XYZ";
                    break;
                default:
                    // This branch only applies to instruments not listed in the cases above.
                    if (businessUnit == "IDS_BU_LIGHT")
                    {
                        dataType = "IDS_DATA_SPECTRAL_LIGHT";
                    }
                    else if (businessUnit == "IDS_BU_OBJECT")
                    {
                        dataType = "IDS_DATA_SPECTRAL_OBJECT";
                    }
                    else
                    {
                        dataType = "IDS_DATA_OTHER";
                    }
                    break;
            }

            // Every branch assigns dataType, so it is always set when returned.
            return dataType;
        }

        /// <summary>
        /// Picks the group's ids out of outputData and renames them to display keys by position.
        /// For color space "2", csid_Tduv_JIS_T becomes "Tcp" and csid_Tduv_JIS_duv becomes "Duv".
        /// Extra entries are dropped, and a missing id throws.
        /// </summary>
        private Dictionary<string, object> ConvertOutputData(string colorspace, Dictionary<string, double> outputData)
        {
            Dictionary<string, object> outputDataDict = new Dictionary<string, object>();
            var colorSpaceGroupStr = ColorSpaceGroupIdDict[colorspace];
            var keyConvertList = ColorSpaceGroupPartsStrDict[colorspace];

            // Loops over the id list, so ColorSpaceGroupPartsStrDict must have at least as many
            // names for the same key.
            for (int roopCnt = 0; roopCnt < colorSpaceGroupStr.Count; roopCnt++)
            {
                if (outputData.ContainsKey(colorSpaceGroupStr[roopCnt]))
                {
                    outputDataDict.Add(keyConvertList[roopCnt], outputData[colorSpaceGroupStr[roopCnt]]);
                }
                else
                {
                    // Thrown on the first id that is missing; nothing partial is returned.
                    throw new ArgumentException("OutputData is not found.(ConvertOutputData)");
                }
            }
            // The result is a new dictionary with boxed doubles as values.
            return outputDataDict;
        }

        /// <summary>
        /// Prepares calibration inputs: it checks the measured and master values, converts them to
        /// XYZ, and stores them under the calc names that DoCalculateColorValueCalibCoef reads. It
        /// returns the caller's own dictionary, modified in place.
        /// </summary>
        public Dictionary<string, object> ColorValueCalculate(UserIdentity userIdentity, Dictionary<string, object> InputSettingDict)
        {
            Dictionary<string, object> inputSettings = new Dictionary<string, object>();
            // The new dictionary created on the line above is discarded. inputSettings and
            // InputSettingDict now refer to the same object, so writes through either name are the
            // same writes.
            inputSettings = InputSettingDict;

            // The color space key may be any of the four that GetColorSpaceString accepts.
            string colorSpace = GetColorSpaceString(userIdentity.InstrumentId, inputSettings);
            List<string> validMeasDataList = new List<string>();
            List<string> validMasterDataList = new List<string>();
            Dictionary<string, double> colorValue = new Dictionary<string, double>();

            // The XYZ branch always uses the type "2" lists, whatever UserCalibrationType says, so
            // all four measured keys and all four master keys must be present.
            if (colorSpace == 3.ToString())
            {
                validMeasDataList = UserCalibrationValidMeasDataDict["2"];
                validMasterDataList = UserCalibrationValidMasterValueDict["2"];
                // The count 4 matches the four entries of the type "2" lists and of both calc name
                // lists.
                for (int roopCnt = 0; roopCnt < 4; roopCnt++)
                {
                    List<List<double>> sampleData = new List<List<double>>();
                    // Reads one row of three values; the stored object must be a double[] or a
                    // List<object>.
                    sampleData = SetSampleData(validMeasDataList[roopCnt], inputSettings);
                    // With color space "3", each of the three values is checked against its own
                    // XYZ bound.
                    if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
                    {
                        throw new System.ArgumentException("Color space value is out of range.");
                    }
                    // Stores the same object under the calc name without conversion, since the
                    // value is already XYZ. Add throws if the key exists, so a second call on the
                    // same dictionary fails.
                    inputSettings.Add(CalcMeasStrList[roopCnt], inputSettings[validMeasDataList[roopCnt]]);

                    sampleData = SetSampleData(validMasterDataList[roopCnt], inputSettings);
                    if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
                    {
                        throw new System.ArgumentException("Color space value is out of range.");
                    }
                    // Master values get the same treatment, under the matching master calc name.
                    inputSettings.Add(CalcMasterStrList[roopCnt], inputSettings[validMasterDataList[roopCnt]]);

                }
                // No conversion through the proxy is needed here because the data is already XYZ.
                return inputSettings;
            }

            // The Lv branch uses only the white pair and packs each Lv into an XYZ-shaped triple.
            if (colorSpace == 5.ToString())
            {
                validMeasDataList = UserCalibrationValidMeasDataDict["0"];
                validMasterDataList = UserCalibrationValidMasterValueDict["0"];

                // i stays in scope after the first loop so that the zero-fill loop starts right
                // after the last slot filled.
                int i = 0, j = 0;

                // Rows build up across the checks, so each check looks again at every value added
                // so far.
                List<List<double>> sampleListDouble = new List<List<double>>();

                // Only the calculation of W is valid since it does white balance.
                for (i = 0; i < validMeasDataList.Count; i++)
                {
                    // fL input is converted back to cd/m2 before the range check, so the bounds
                    // always apply in cd/m2.
                    if (inputSettings.ContainsKey("LuminanceUnit"))
                    {
                        InputSettingDict[validMeasDataList[i]] = ConvertValueToCdm2(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), InputSettingDict[validMeasDataList[i]]);
                    }
                    // A direct cast, so the stored value must be a double[]; a List<object> throws
                    // InvalidCastException.
                    double[] measDataCalibCoefDouble = (double[])inputSettings[validMeasDataList[i]];
                    // This becomes the XYZ-shaped triple stored under the white calc name.
                    double[] measDataCalibCoefDoubleAddOne = new double[3];
                    // Only the first element, Lv, is checked and carried forward.
                    sampleListDouble.Add(new List<double>() { measDataCalibCoefDouble[0] });


                    // With color space "5", each row's single value is checked against the
                    // csid_Yxy_Lv bound.
                    if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleListDouble))
                    {
                        throw new System.ArgumentException("Color space value is out of range.");
                    }
                    // Lv goes into the Y slot between zeros: Lv 120 becomes [0, 120, 0], and
                    // CalcOnePointCalibration reads index 1 of it in Lv mode.
                    measDataCalibCoefDoubleAddOne[0] = 0.0;
                    measDataCalibCoefDoubleAddOne[1] = measDataCalibCoefDouble[0];
                    measDataCalibCoefDoubleAddOne[2] = 0.0;

                    // The master value is converted the same way as the measured value.
                    if (inputSettings.ContainsKey("LuminanceUnit"))
                    {
                        InputSettingDict[validMasterDataList[i]] = ConvertValueToCdm2(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), InputSettingDict[validMasterDataList[i]]);
                    }

                    // This also requires a double[]; the cd/m2 value replaced the original above
                    // when a unit was given.
                    double[] colorValueDouble = (double[])inputSettings[validMasterDataList[i]];
                    double[] colorValueDoubleAddOne = new double[3];
                    // Adds a second row, so this check looks at both the measured and the master
                    // Lv.
                    sampleListDouble.Add(new List<double>() { colorValueDouble[0] });
                    if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleListDouble))
                    {
                        throw new System.ArgumentException("Color space value is out of range.");
                    }
                    // The master triple has the same [0, Lv, 0] shape.
                    colorValueDoubleAddOne[0] = 0.0;
                    colorValueDoubleAddOne[1] = colorValueDouble[0];
                    colorValueDoubleAddOne[2] = 0.0;

                    // The original keys are overwritten with the triples, replacing the plain Lv
                    // arrays.
                    inputSettings["UserCalibrationMeasDataW"] = measDataCalibCoefDoubleAddOne;
                    // The master key now holds the triple, in the same form as the measured key.
                    inputSettings["UserCalibrationMasterColorValueW"] = colorValueDoubleAddOne;

                    // Add throws if the calc names already exist.
                    inputSettings.Add(CalcMeasStrList[i], measDataCalibCoefDoubleAddOne);
                    inputSettings.Add(CalcMasterStrList[i], colorValueDoubleAddOne);
                }

                // After the white-only loop i is 1, so the fill covers slots 1 to 3.
                j = i;

                // Red, green and blue get zero triples so that all four calc names exist for the
                // coefficient step.
                for (; j < 4; j++)
                {
                    // Fresh arrays each pass, so no two keys share one array.
                    double[] measDataCalibCoefDouble = new double[3] { 0.0, 0.0, 0.0 };
                    double[] colorValueDouble = new double[3] { 0.0, 0.0, 0.0 };
                    inputSettings.Add(CalcMeasStrList[j], measDataCalibCoefDouble);
                    inputSettings.Add(CalcMasterStrList[j], colorValueDouble);

                }
                // Returns the caller's dictionary with the added keys.
                return inputSettings;
            }


            // Other color spaces choose their lists by UserCalibrationType; a value outside "0" to
            // "2" throws KeyNotFoundException.
            validMeasDataList = UserCalibrationValidMeasDataDict[InputSettingDict["UserCalibrationType"].ToString()];
            validMasterDataList = UserCalibrationValidMasterValueDict[InputSettingDict["UserCalibrationType"].ToString()];

            // Keyed by measured-data name, with each value the proxy's inverse result in internal
            // ids.
            Dictionary<string, Dictionary<string, double>> colorValueDict = new Dictionary<string, Dictionary<string, double>>();
            Dictionary<string, Dictionary<string, double>> masterValueDict = new Dictionary<string, Dictionary<string, double>>();
            // Shared by the measured and master loops as an index into the chosen list.
            int numberOfContainer = 0;

            // Each measured entry is converted to cd/m2 if needed, range-checked in its own color
            // space, then inverted to XYZ.
            for (numberOfContainer = 0; numberOfContainer < validMeasDataList.Count; numberOfContainer++)
            {
                if (inputSettings.ContainsKey("LuminanceUnit"))
                {
                    // Replaces the stored value with a new double[]; the cast inside requires the
                    // value to be a double[].
                    InputSettingDict[validMeasDataList[numberOfContainer]] = ConvertValueToCdm2(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), InputSettingDict[validMeasDataList[numberOfContainer]]);
                }
                List<List<double>> sampleData = new List<List<double>>();
                sampleData = SetSampleData(validMeasDataList[numberOfContainer], inputSettings);
                // The check runs before the proxy call, so out-of-range input never reaches the
                // proxy.
                if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
                {
                    throw new System.ArgumentException("Color space value is out of range.");
                }
                // No status is checked on the inverse call, so a failing proxy is only noticed if
                // the XYZ ids are missing later.
                colorValue = DoInvertCalculateColorValues(userIdentity, colorSpace, sampleData);
                // Add throws if the same list entry appears twice.
                colorValueDict.Add(validMeasDataList[numberOfContainer], colorValue);
            }

            // Places the XYZ results under the calc names in the layout for the calibration type.
            ConvertValueXYZ(ref inputSettings, colorValueDict, validMeasDataList, CalcMeasStrList);


            // Master values go through the same unit conversion, range check and inversion as the
            // measured values.
            for (numberOfContainer = 0; numberOfContainer < validMasterDataList.Count; numberOfContainer++)
            {
                if (inputSettings.ContainsKey("LuminanceUnit"))
                {
                    InputSettingDict[validMasterDataList[numberOfContainer]] = ConvertValueToCdm2(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), InputSettingDict[validMasterDataList[numberOfContainer]]);
                }
                List<List<double>> sampleData = new List<List<double>>();
                sampleData = SetSampleData(validMasterDataList[numberOfContainer], inputSettings);
                // The same range check as for measured values, in the user's color space.
                if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
                {
                    throw new System.ArgumentException("Color space value is out of range.");
                }
                // Inverts each master value from the user's color space to XYZ.
                colorValue = DoInvertCalculateColorValues(userIdentity, colorSpace, sampleData);
                masterValueDict.Add(validMasterDataList[numberOfContainer], colorValue);
            }

            // The master calc names get the matching layout.
            ConvertValueXYZ(ref inputSettings, masterValueDict, validMasterDataList, CalcMasterStrList);

            // Returns the same dictionary object that was passed in.
            return inputSettings;
        }

        /// <summary>
        /// Writes inverted XYZ triples under the four calc names in the slot layout for
        /// UserCalibrationType: type 0 fills slot 0 and zeros slots 1 to 3, type 1 fills slots 1 to
        /// 3 and zeros slot 0, and type 2 fills all four. Each outputData entry must contain the
        /// three XYZ ids.
        /// </summary>
        public void ConvertValueXYZ(ref Dictionary<string, object> inputSettings, Dictionary<string, Dictionary<string, double>> outputData, List<string> validDataList, List<string> calcStrList)
        {
            // Type0
            if (int.Parse(inputSettings["UserCalibrationType"].ToString()) == 0)
            {
                // Type 0 reads only the first entry, which is the white value.
                double[] XYZInputDataForCalc = new double[3];
                XYZInputDataForCalc[0] = outputData[validDataList[0]]["csid_XYZ_X"];
                XYZInputDataForCalc[1] = outputData[validDataList[0]]["csid_XYZ_Y"];
                XYZInputDataForCalc[2] = outputData[validDataList[0]]["csid_XYZ_Z"];
                inputSettings[calcStrList[0]] = XYZInputDataForCalc;

                // One zero array is stored under all three remaining keys, so those keys share the
                // same object.
                double[] XYZinputDataForCalculation = new double[3] { 0.0, 0.0, 0.0 };

                inputSettings[calcStrList[1]] = XYZinputDataForCalculation;
                inputSettings[calcStrList[2]] = XYZinputDataForCalculation;
                inputSettings[calcStrList[3]] = XYZinputDataForCalculation;
            }
            // Type1
            else if (inputSettings["UserCalibrationType"].ToString() == 1.ToString())
            {
                // Type 1 lists hold red, green and blue in that order.
                for (int numberOfContainer = 0; numberOfContainer < validDataList.Count; numberOfContainer++)
                {
                    double[] XYZInputDataForCalc = new double[3];
                    XYZInputDataForCalc[0] = outputData[validDataList[numberOfContainer]]["csid_XYZ_X"];
                    XYZInputDataForCalc[1] = outputData[validDataList[numberOfContainer]]["csid_XYZ_Y"];
                    XYZInputDataForCalc[2] = outputData[validDataList[numberOfContainer]]["csid_XYZ_Z"];
                    // The offset of one puts red, the first list entry, under calcStrList[1],
                    // which is RedMeasurementData or RedUserCalibrationMasterValue.
                    inputSettings[calcStrList[numberOfContainer + 1]] = XYZInputDataForCalc;
                }
                // The white slot is zeroed for type 1.
                double[] XYZinputDataForCalculation = new double[3] { 0.0, 0.0, 0.0 };
                inputSettings[calcStrList[0]] = XYZinputDataForCalculation;
            }
            // Type2
            else if (inputSettings["UserCalibrationType"].ToString() == 2.ToString())
            {
                // Type 2 lists line up with calcStrList index by index, from white to blue.
                for (int numberOfContainer = 0; numberOfContainer < validDataList.Count; numberOfContainer++)
                {
                    double[] XYZInputDataForCalc = new double[3];
                    XYZInputDataForCalc[0] = outputData[validDataList[numberOfContainer]]["csid_XYZ_X"];
                    XYZInputDataForCalc[1] = outputData[validDataList[numberOfContainer]]["csid_XYZ_Y"];
                    XYZInputDataForCalc[2] = outputData[validDataList[numberOfContainer]]["csid_XYZ_Z"];
                    inputSettings[calcStrList[numberOfContainer]] = XYZInputDataForCalc;
                }
            }
            else
            {
                // Thrown for any other UserCalibrationType value.
                throw new ArgumentException("UserCalibrationType is RangeError.(ConverValueXYZ)");
            }
        }

        private List<List<double>> SetSampleData(string dataKey, Dictionary<string, object> inputDataDict)
        {
            List<List<double>> inputDataList = new List<List<double>>();
            List<double> inputDataValue = new List<double>();
            if (inputDataDict.ContainsKey(dataKey))
            {
                // An array of some other element type passes this test but fails the double[] cast
                // below.
                if (inputDataDict[dataKey].GetType().IsArray)
                {
                    // Extra elements beyond the third are ignored.
                    double[] measDataCalibCoefDouble = (double[])inputDataDict[dataKey];
                    inputDataValue.Add(measDataCalibCoefDouble[0]);
                    inputDataValue.Add(measDataCalibCoefDouble[1]);
                    inputDataValue.Add(measDataCalibCoefDouble[2]);
                }
                else if (inputDataDict[dataKey].GetType() == typeof(List<object>))
                {
                    // A list of any length is accepted, so Lv-only lists give one-value rows.
                    List<object> colorList = (List<object>)inputDataDict[dataKey];
                    foreach (var calcData in colorList)
                    {
                        inputDataValue.Add(Convert.ToDouble(calcData));
                    }
                }
                else
                {
                    throw new ArgumentException("SampleData type is abnormal.(SetSampleData)");
                }
            }
            else
            {
                throw new ArgumentException("SampleData is null.(SetSampleData)");
            }
            // The result always has exactly one row.
            inputDataList.Add(inputDataValue);

            return inputDataList;
        }

        /// <summary>
        /// Builds the same proxy request as DoCalculateColorValues, but calls the inverse
        /// conversion to XYZ. No status code is read from the result.
        /// </summary>
        public Dictionary<string, double> DoInvertCalculateColorValues(UserIdentity userIdentity, string colorspace, List<List<double>> inputDataList)
        {
            CalculateColorData calcColorInputData = new CalculateColorData();
            CalculateColorData calcColorResultData = new CalculateColorData();

            calcColorInputData = SetCalculateColorInput(userIdentity, colorspace, inputDataList);
            calcColorResultData = CalculateColorProxy.InvertCalculateColor(calcColorInputData, userIdentity);

            // Callers index the result by the XYZ ids, so a result without them throws
            // KeyNotFoundException there.
            return calcColorResultData.CalcColorOutputData;
        }

        /// <summary>
        /// Turns the settings' TargetColorValue into "X", "Y" and "Z" entries in the caller's
        /// dictionary: XYZ is copied, Lv becomes [0, Lv, 0], and other spaces are inverted through
        /// the proxy. Every path range-checks the target first.
        /// </summary>
        public Dictionary<string, object> CalculateTargetColorValue(UserIdentity userIdentity, Dictionary<string, object> InputSettingDict)
        {
            Dictionary<string, object> inputSettings = new Dictionary<string, object>();
            // As in ColorValueCalculate, the new dictionary is discarded and the caller's
            // dictionary is modified directly.
            inputSettings = InputSettingDict;
            string colorSpace = GetColorSpaceString(userIdentity.InstrumentId, inputSettings);
            // Needed on the XYZ path to name the added keys.
            List<string> colorSpaceGroup = ColorSpaceGroupIdDict[colorSpace];
            
            List<List<double>> sampleData = new List<List<double>>();
            Dictionary<string, double> colorValue = new Dictionary<string, double>();
            if (colorSpace == 3.ToString())
            {
                // The target must be a double[] with at least three elements on this path.
                var targetColorValue2Type = (double[])inputSettings["TargetColorValue"];
                // It is that not perform inversecalculation when colorspace is XYZ of Judge1,
                // But exec vertical array assignment in array of TargetColorValu and color value
                // because it is necessary for internal key name of color value.
                for (int i = 0; i < 3; i++)
                {
                    // Rows build up, and each one-value row is checked against csid_XYZ_X because
                    // Zip pairs a single value with the first id.
                    sampleData.Add(new List<double>() { targetColorValue2Type[i] });
                    if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
                    {
                        throw new System.ArgumentException("Color space value is out of range.");
                    }
                    // The keys come from ColorSpacePartsStrDict, which gives "X", "Y" and "Z"; Add
                    // throws if they already exist.
                    inputSettings.Add(ColorSpacePartsStrDict[colorSpaceGroup[i]], targetColorValue2Type[i]);
                }
                return inputSettings;
            }
            // The unit conversion happens only after the XYZ branch has returned, so XYZ targets
            // never pass through it.
            if (inputSettings.ContainsKey("LuminanceUnit"))
            {
                // The conversion requires a double[] and changes only element 0.
                InputSettingDict["TargetColorValue"] = ConvertValueToCdm2(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), InputSettingDict["TargetColorValue"]);
            }
            if (colorSpace == 5.ToString())
            {
                // The Lv target's first element is the luminance.
                var targetColorValue5Type = (double[])inputSettings["TargetColorValue"];
                inputSettings["X"] = 0;
                inputSettings["Y"] = targetColorValue5Type[0];
                inputSettings["Z"] = 0;

                // Only the luminance is checked, against the csid_Yxy_Lv bound.
                sampleData.Add(new List<double>() { targetColorValue5Type[0] });
                if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
                {
                    throw new System.ArgumentException("Color space value is out of range.");
                }

                return inputSettings;
            }
            // Other spaces read the target row through SetSampleData, so a List<object> is also
            // accepted here.
            sampleData = SetSampleData("TargetColorValue", inputSettings);
            if (!IsInDataRange(userIdentity.InstrumentId, colorSpace, sampleData))
            {
                throw new System.ArgumentException("Color space value is out of range.");
            }
            // Inverse result, expected to hold the three XYZ ids.
            colorValue = DoInvertCalculateColorValues(userIdentity, colorSpace, sampleData);

            List<string> TargetColorValueKeyList = new List<string>() { "X", "Y", "Z" };
            int index = 0;
            // Keys are given by enumeration order, so the result must list X, Y and Z in that
            // order; a fourth entry would overrun the three-name list.
            foreach (var dataList in colorValue)
            {
                // Add throws if X, Y or Z already exists in the settings.
                inputSettings.Add(TargetColorValueKeyList[index], (object)dataList.Value);
                index++;
            }
            return inputSettings;
        }

        /// <summary>
        /// Rewrites the user calibration measured values in the response into the master color
        /// space by first inverting them to XYZ. When the two spaces match, only the luminance unit
        /// is converted.
        /// </summary>
        public void AdjustMeasDataToMasterColorSpace(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse)
        {
            if (!deviceJobResponse.OutputValue.ContainsKey("IdsObjReturnValue"))
            {
                throw new ArgumentException("ResponseData is null.(AdjustMeasDataToMasterColorSpace)");
            }
            var responseDataDict = deviceJobResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // The color space is taken from the response, using the same key priority as for
            // settings.
            string colorSpace = GetColorSpaceString(userIdentity.InstrumentId, responseDataDict);
            List<string> validMeasDataList = new List<string>();
            List<string> validMasterDataList = new List<string>();
            // An unknown calibration type throws KeyNotFoundException.
            validMeasDataList = UserCalibrationValidMeasDataDict[responseDataDict["UserCalibrationType"].ToString()];
            Dictionary<string, double> colorValue = new Dictionary<string, double>();
            // When the colorspace of MasterColorSpace and MeasColorSpace are same, Inversecalculation
            // does not be necessary, because only conversion to internal data is necessary.
            if (responseDataDict["UserCalibrationMasterColorSpace"].ToString().Equals(responseDataDict["UserCalibrationMeasDataColorSpace"].ToString()))
            {
                // The same index is used for the measured and master lists, which are kept in
                // matching order.
                for (int numberOfContainer = 0; numberOfContainer < validMeasDataList.Count; numberOfContainer++)
                {
                    if (((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"]).ContainsKey("LuminanceUnit"))
                    {
                        List<string> validMasterValueList = UserCalibrationValidMasterValueDict[responseDataDict["UserCalibrationType"].ToString()];
                        // The result is stored as a List<double>; ConvertValueToFlt accepts the
                        // original double[] or List<object>.
                        responseDataDict[validMeasDataList[numberOfContainer]] = ConvertValueToFlt(userIdentity, colorSpace, ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["LuminanceUnit"].ToString(), responseDataDict[validMeasDataList[numberOfContainer]]).ToList<double>();
                        responseDataDict[validMasterValueList[numberOfContainer]] = ConvertValueToFlt(userIdentity, colorSpace, ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["LuminanceUnit"].ToString(), responseDataDict[validMasterValueList[numberOfContainer]]).ToList<double>();
                    }
                }
                // Nothing else is written, so no status marking happens on this path.
                return;
            }

            // Each measured value is first inverted to XYZ from its own colour space, then
            // recalculated below into the master colour space. The entry is overwritten in place
            // between the two passes.
            string measColorSpace = responseDataDict["UserCalibrationMeasDataColorSpace"].ToString();
            // First pass: each measured value is inverted from its own color space to XYZ.
            for (int numberOfContainer = 0; numberOfContainer < validMeasDataList.Count; numberOfContainer++)
            {
                List<List<double>> sampleData = new List<List<double>>();
                sampleData = SetSampleData(validMeasDataList[numberOfContainer], responseDataDict);
                colorValue = DoInvertCalculateColorValues(userIdentity, measColorSpace, sampleData);
                List<object> colorValueList = new List<object>();
                colorValueList.Add(colorValue["csid_XYZ_X"]);
                colorValueList.Add(colorValue["csid_XYZ_Y"]);
                colorValueList.Add(colorValue["csid_XYZ_Z"]);
                // Stored as a List<object> so that SetSampleData's list branch can read it in the
                // second pass.
                responseDataDict[validMeasDataList[numberOfContainer]] = colorValueList;
            }

            // With an XYZ master space the values stay in XYZ, and no unit conversion or status
            // marking is done.
            if (colorSpace == 3.ToString())
            {
                return;
            }

            // The master group must have at least three ids, because the second pass reads indexes
            // 0 to 2.
            List<string> colorSpaceGroup = ColorSpaceGroupIdDict[colorSpace];
            // Shared across all entries, so a failure on any entry is kept until the check at the
            // end.
            int errorInfo = 1;

            // Second pass: each XYZ triple is converted into the master color space.
            for (int numberOfContainer = 0; numberOfContainer < validMeasDataList.Count; numberOfContainer++)
            {
                List<List<double>> sampleData = new List<List<double>>();
                sampleData = SetSampleData(validMeasDataList[numberOfContainer], responseDataDict);
                // Color space "3" returned above, so this path either calls the proxy or, for "5"
                // or LS instruments, returns Lv only.
                colorValue = DoCalculateColorValues(userIdentity, colorSpace, sampleData, ref errorInfo);
                List<object> colorValueList = new List<object>();
                colorValueList.Add(colorValue[colorSpaceGroup[0]]);
                colorValueList.Add(colorValue[colorSpaceGroup[1]]);
                colorValueList.Add(colorValue[colorSpaceGroup[2]]);
                // Replaces the XYZ triple with the three master-space values, in group order.
                responseDataDict[validMeasDataList[numberOfContainer]] = colorValueList;

                // If the LuminanceUnit value is passed, convert Lv (only).
                if (((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"]).ContainsKey("LuminanceUnit"))
                {
                    List<string> validMasterValueList = UserCalibrationValidMasterValueDict[responseDataDict["UserCalibrationType"].ToString()];
                    // Converts the first element, Lv, of the measured list to fL.
                    responseDataDict[validMeasDataList[numberOfContainer]] = ConvertValueToFlt(userIdentity, colorSpace, ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["LuminanceUnit"].ToString(), responseDataDict[validMeasDataList[numberOfContainer]]).ToList<double>();
                    // The master value at the same index is converted the same way.
                    responseDataDict[validMasterValueList[numberOfContainer]] = ConvertValueToFlt(userIdentity, colorSpace, ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["LuminanceUnit"].ToString(), responseDataDict[validMasterValueList[numberOfContainer]]).ToList<double>();
                }
            }

            // Written before the status check, so the converted values stay in the response even
            // on failure.
            deviceJobResponse.OutputValue["IdsObjReturnValue"] = responseDataDict;

            // Change Response status code if error occurs in DoCalculateColorValues().
            if (errorInfo != 1)
            {
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["ResponseCode"] = "ER2 ";
                ((Dictionary<string, object>)deviceJobResponse.OutputValue["IdsObjReturnValue"])["DeviceStatus"] = ((uint)Math.Pow(2, 15)).ToString();
                // Same status marking as the other calculation entry points.
                throw new ArgumentException("CalculateColor is failed.(AdjustMeasDataToMasterColorSpace)");
            }
        }

        /// <summary>
        /// Takes TargetColorValue from the response, labels and renames it for the chosen color
        /// space, optionally converts Lv to fL, and adds it under the group name. No proxy call is
        /// made.
        /// </summary>
        public void ConvertOfLuminanceUnit(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse)
        {
            if (!deviceJobResponse.OutputValue.ContainsKey("IdsObjReturnValue"))
            {
                throw new ArgumentException("ResponseData is null.(ConvertOfLuminanceUnit)");
            }
            var responseDataDict = deviceJobResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // The color space comes from the response, not from inputSettings.
            var colorSpace = GetColorSpaceString(userIdentity.InstrumentId, responseDataDict);

            // For a double[] three elements are read; a one-element List<object> still works for
            // color space "5".
            var sampleData = SetSampleData("TargetColorValue", responseDataDict);

            // Make it the same key name as "DoCalculateColorValues".
            var colorValue = InputDataConvertToOutputData(colorSpace, sampleData);

            // Turns internal ids into the display keys of the group.
            var convertColorValue = ConvertOutputData(colorSpace, colorValue);

            // If the LuminanceUnit value is passed, convert to fL value.
            if (inputSettings.ContainsKey("LuminanceUnit"))
            {
                // Here the unit setting comes from inputSettings, while the color space comes from
                // the response.
                convertColorValue = ConvertValueToFlt(userIdentity, colorSpace, inputSettings["LuminanceUnit"].ToString(), convertColorValue);
            }

            // Add throws if the group key already exists.
            responseDataDict.Add(ColorSpaceGroupDict[colorSpace], convertColorValue);

            deviceJobResponse.OutputValue["IdsObjReturnValue"] = responseDataDict;
        }

        /// <summary>
        /// Computes the calibration coefficients from inputSettings and adds them as a new
        /// IdsObjReturnValue; Add throws if the response already has one.
        /// </summary>
        public void CalculateColorValueCalibCoef(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse)
        {
            List<double> colorValueCalibCoefList = new List<double>();

            // Throws for a calibration type outside "0" to "2" or for input of the wrong size.
            DoCalculateColorValueCalibCoef(ref colorValueCalibCoefList, inputSettings);

            Dictionary<string, object> outputData = new Dictionary<string, object>()
            {
                { "UserCalibrationCoefficient", colorValueCalibCoefList }
            };

            deviceJobResponse.OutputValue.Add("IdsObjReturnValue", outputData);
        }

        /// <summary>
        /// Same computation, but the coefficients are added to the job's own InputSettings; Add
        /// throws if UserCalibrationCoefficient already exists.
        /// </summary>
        public void CalculateColorValueCalibCoefAndSetting(UserIdentity userIdentity, ref DeviceJob deviceJob)
        {
            List<double> colorValueCalibCoefList = new List<double>();
            DoCalculateColorValueCalibCoef(ref colorValueCalibCoefList, deviceJob.InputSettings);
            deviceJob.InputSettings.Add("UserCalibrationCoefficient", colorValueCalibCoefList);
        }

        /// <summary>
        /// Chooses one-point (type 0), RGB (type 1) or RGBW (type 2) calibration by comparing
        /// UserCalibrationType as a string.
        /// </summary>
        public void DoCalculateColorValueCalibCoef(ref List<double> colorValueCalibCoefList, Dictionary<string, object> inputSettings)
        {
            if (inputSettings["UserCalibrationType"].ToString() == 0.ToString())
            {
                // Produces 1 or 3 coefficients.
                colorValueCalibCoefList = CalcOnePointCalibration(inputSettings);
            }
            else if (inputSettings["UserCalibrationType"].ToString() == 1.ToString())
            {
                // Produces 9 coefficients in row-major order.
                colorValueCalibCoefList = CalcRGBCalibration(inputSettings);
            }
            else if (inputSettings["UserCalibrationType"].ToString() == 2.ToString())
            {
                // Produces 9 coefficients in row-major order.
                colorValueCalibCoefList = CalcRGBWCalibration(inputSettings);
            }
            else
            {
                throw new ArgumentException("UserCalibrationType is RangeError.(CalculateColorValueCalibCoef)");
            }
        }

        /// <summary>
        /// One-point calibration on the white pair: one ratio for Lv mode, otherwise three ratios,
        /// one each for X, Y and Z.
        /// </summary>
        private List<double> CalcOnePointCalibration(Dictionary<string, object> inputSettings)
        {
            List<double> measurementValue = new List<double>();
            List<double> correctValue = new List<double>();
            List<double> colorValueCalibCoef = new List<double>();
            int result = 0;

            // The as cast gives null for anything other than a double[], and indexing that null
            // throws. The ColorSpace check below also needs the value to be a boxed int to unbox.
            var whiteMeasurementDataLst = inputSettings["WhiteMeasurementData"] as double[];
            var whiteUserCalibrationMasterValueLst = inputSettings["WhiteUserCalibrationMasterValue"] as double[];

            if ((int)inputSettings["ColorSpace"] == (int)Dradevio.ColorMode.Lv)
            {
                // Y (Lv)
                measurementValue.Add(whiteMeasurementDataLst[1]);
                // Lv mode uses only index 1, the Y slot that ColorValueCalculate filled with Lv,
                // so one coefficient results.
                correctValue.Add(whiteUserCalibrationMasterValueLst[1]);
            }
            else
            {
                //([0]=X,[1]=Y,[2]=Z)
                SetCalculationData(whiteMeasurementDataLst, ref measurementValue);
                // The full arrays are appended, so each must hold exactly three values to pass the
                // count check.
                SetCalculationData(whiteUserCalibrationMasterValueLst, ref correctValue);
            }

            result = OnePointCalibration(measurementValue, correctValue, out colorValueCalibCoef);
            // -3000 means the two lists do not both hold 1 or 3 values.
            if (result == -3000)
            {
                throw new System.ArgumentException("The number of input data is invalid");
            }

            return colorValueCalibCoef;
        }

        /// <summary>
        /// Puts red, green and blue XYZ triples in a fixed order into 9-value lists for
        /// RGBCalibration, which uses each triple as one matrix column.
        /// </summary>
        private List<double> CalcRGBCalibration(Dictionary<string, object> inputSettings)
        {
            List<double> measurementValue = new List<double>();
            List<double> correctValue = new List<double>();
            List<double> colorValueCalibCoef = new List<double>();
            int result = 0;

            var measurementData = inputSettings["RedMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);
            measurementData = inputSettings["GreenMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);
            measurementData = inputSettings["BlueMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);

            var userCalibrationMasterValue = inputSettings["RedUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);
            userCalibrationMasterValue = inputSettings["GreenUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);
            userCalibrationMasterValue = inputSettings["BlueUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);

            // Returns -3000 for a wrong count and -3002 when the inverse contains positive
            // infinity.
            result = RGBCalibration(measurementValue, correctValue, out colorValueCalibCoef);
            if (result == -3000)
            {
                throw new System.ArgumentException("The number of input data is invalid");
            }
            if (result == -3002)
            {
                throw new System.ArgumentException("Inverse matrix does not exist.");
            }

            return colorValueCalibCoef;
        }

        /// <summary>
        /// Puts white, red, green and blue triples in order into 12-value lists; WRGBCalibration
        /// splits them at index 3.
        /// </summary>
        private List<double> CalcRGBWCalibration(Dictionary<string, object> inputSettings)
        {
            List<double> measurementValue = new List<double>();
            List<double> correctValue = new List<double>();
            List<double> colorValueCalibCoef = new List<double>();
            int result = 0;

            var measurementData = inputSettings["WhiteMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);
            measurementData = inputSettings["RedMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);
            measurementData = inputSettings["GreenMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);
            measurementData = inputSettings["BlueMeasurementData"] as double[];
            SetCalculationData(measurementData, ref measurementValue);

            var userCalibrationMasterValue = inputSettings["WhiteUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);
            userCalibrationMasterValue = inputSettings["RedUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);
            userCalibrationMasterValue = inputSettings["GreenUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);
            userCalibrationMasterValue = inputSettings["BlueUserCalibrationMasterValue"] as double[];
            SetCalculationData(userCalibrationMasterValue, ref correctValue);

            // Returns 0, or the failure code from either of its two inner steps.
            result = WRGBCalibration(measurementValue, correctValue, out colorValueCalibCoef);
            if (result == -3000)
            {
                throw new System.ArgumentException("The number of input data is invalid");
            }
            if (result == -3002)
            {
                throw new System.ArgumentException("Inverse matrix does not exist.");
            }

            return colorValueCalibCoef;
        }

        /// <summary>
        /// Appends every element of the array in order; the output list keeps what it held before.
        /// </summary>
        private void SetCalculationData(double[] _calcDataList, ref List<double> calcDataList)
        {
            foreach (var calcData in _calcDataList)
            {
                double temp = calcData;
                calcDataList.Add(temp);
            }
        }

        /// <summary>
        /// Divides master by measured, component by component. For example, measured 200 and master
        /// 180 give 0.9. A measured value of 0 or less gives 1.0, checked first, and otherwise a
        /// master value of 0 or less gives 0.0. The lists must both hold 1 or 3 values.
        /// </summary>
        public int OnePointCalibration(List<double> measurementValue, List<double> correctValue, out List<double> colorValueCalibCoef)
        {
            colorValueCalibCoef = new List<double>();

            if (IsValidNumberOfValue(measurementValue, correctValue, 1) == false && IsValidNumberOfValue(measurementValue, correctValue, 3) == false)
            {
                // On a count error a single 1.0 is output along with -3000.
                colorValueCalibCoef.Add(1.0);
                return -3000;
            }

            // Zip pairs values by position; the counts were already confirmed equal.
            foreach (var c2ValueList in measurementValue.Zip(correctValue, (mValue, cValue) => new { mValue, cValue }))
            {
                // The float literal 0.0f is widened to double for this comparison.
                if (c2ValueList.mValue <= 0.0f)
                {
                    colorValueCalibCoef.Add(1.0);
                }
                else if (c2ValueList.cValue <= 0.0f)
                {
                    colorValueCalibCoef.Add(0.0);
                }
                else
                {
                    colorValueCalibCoef.Add(c2ValueList.cValue / c2ValueList.mValue);
                }
            }

            return 0;
        }

        /// <summary>
        /// Solves C = K·M for K = C·M⁻¹, where each matrix is filled column-major, so every 3-value
        /// triple becomes a column. Output is K in row-major order; when measured equals master, K
        /// is the identity [1,0,0,0,1,0,0,0,1]. Failure returns the identity list with the code.
        /// </summary>
        public int RGBCalibration(List<double> measurementValue, List<double> correctValue, out List<double> colorValueCalibCoef)
        {
            colorValueCalibCoef = new List<double>();

            // Both lists must hold exactly 9 values.
            if (IsValidNumberOfValue(measurementValue, correctValue, 3 * 3) == false)
            {
                colorValueCalibCoef =
                    new List<double>() { 1.0, 0.0, 0.0, 
                                         0.0, 1.0, 0.0, 
                                         0.0, 0.0, 1.0 };
                return -3000;
            }

            // This MathNet constructor reads storage column-major, so column 0 is the red triple.
            DenseMatrix m1 = new DenseMatrix(3, 3, measurementValue.ToArray());
            // The inverse is computed directly, with no determinant check beforehand.
            var mm = m1.Inverse();
            Func<double, bool> find = ContainsInfinityValue;
            // Singularity is detected only through positive-infinity entries in the inverse.
            if (mm.Exists(find))
            {
                colorValueCalibCoef =
                    new List<double>() { 1.0, 0.0, 0.0, 
                                         0.0, 1.0, 0.0, 
                                         0.0, 0.0, 1.0 };
                // -3002 comes with the identity coefficients.
                return -3002;
            }

            DenseMatrix m2 = new DenseMatrix(3, 3, correctValue.ToArray());
            // Master times inverse measured gives the matrix that maps measured XYZ to master XYZ.
            var dm = m2 * mm;
            // Row-major output, which WRGBCalibration's later reconstruction relies on.
            colorValueCalibCoef.AddRange(dm.ToRowMajorArray());

            return 0;
        }

        /// <summary>
        /// First finds the RGB matrix K1 from the triples at 3 to 11, applies it to the measured
        /// white, then scales each row by master white divided by that corrected white. The result
        /// is diag(s)·K1, returned row-major.
        /// </summary>
        public int WRGBCalibration(List<double> measurementValue, List<double> correctValue, out List<double> colorValueCalibCoef)
        {
            colorValueCalibCoef = new List<double>();

            // Both lists must hold exactly 12 values: white first, then red, green and blue.
            if (IsValidNumberOfValue(measurementValue, correctValue, (4 * 3)) == false)
            {
                colorValueCalibCoef =
                    new List<double>() { 1.0, 0.0, 0.0, 
                                         0.0, 1.0, 0.0, 
                                         0.0, 0.0, 1.0 };
                return -3000;
            }

            List<double> colorValueCalibCoef1 = new List<double>();
            List<double> colorValueCalibCoef2 = new List<double>();

            // W
            List<double> measurementValue1 = measurementValue.GetRange(0, 3);

            // RGB
            List<double> measurementValue2 = measurementValue.GetRange(3, 9);

            // W
            List<double> correctValue1 = correctValue.GetRange(0, 3);

            // RGB
            List<double> correctValue2 = correctValue.GetRange(3, 9);

            // A failure code from the RGB step is passed straight back, with that step's identity
            // coefficients left in colorValueCalibCoef1.
            int result = RGBCalibration(measurementValue2, correctValue2, out colorValueCalibCoef1);
            if (result != 0)
            {
                return result;
            }

            // A 3x1 column holding the measured white XYZ.
            DenseMatrix ref_mat1 = new DenseMatrix(3, 1, measurementValue1.ToArray());
            // Filling the row-major K1 list column-major gives the transpose of K1.
            DenseMatrix ref_mat2 = new DenseMatrix(3, 3, colorValueCalibCoef1.ToArray());

            // Reading the transpose row-major and refilling it column-major restores K1:
            // [a,b,c,d,e,f,g,h,i] gives back rows (a,b,c), (d,e,f), (g,h,i).
            var ref_mat4 = new DenseMatrix(3, 3, (ref_mat2).ToRowMajorArray());
            // This is the measured white corrected by K1.
            ref_mat1 = ref_mat4 * ref_mat1;
            // A 3x1 column lists its three values in order as X, Y, Z.
            var ref_mat3 = (ref_mat1).ToColumnMajorArray().ToList<double>();

            // Both lists hold three values here, so the count check passes; non-positive values
            // fall back to 1.0 or 0.0 per component.
            result = OnePointCalibration(ref_mat3, correctValue1, out colorValueCalibCoef2);
            if (result != 0)
            {
                return result;
            }

            // A diagonal matrix that scales each output row of K1 by its white ratio.
            DenseMatrix mat5 = DenseMatrix.OfArray(new double[3, 3]
                              { 
                                {colorValueCalibCoef2[0], 0, 0},
                                {0, colorValueCalibCoef2[1], 0},
                                {0, 0, colorValueCalibCoef2[2]}
                              });

            DenseMatrix mat6;
            // The same transpose round trip rebuilds K1 before it is multiplied.
            mat6 = mat5 * new DenseMatrix(3, 3, (ref_mat2).ToRowMajorArray());
            // Row-major output, in the same layout as RGBCalibration's.
            colorValueCalibCoef.AddRange((mat6).ToRowMajorArray());

            return 0;
        }
        //-----------------------------------------------------------------------------
        // double.IsPositiveInfinity use.
        //-----------------------------------------------------------------------------
        private static bool ContainsInfinityValue(double value)
        {
            // Only positive infinity counts; negative infinity and NaN do not.
            return System.Double.IsPositiveInfinity(value);
        }

        /// <summary>
        /// True only when both lists have exactly the expected count.
        /// </summary>
        private static bool IsValidNumberOfValue(List<double> measurementValue, List<double> correctValue, int expectedNumberOfValue)
        {
            if (measurementValue.Count == expectedNumberOfValue &&
                correctValue.Count == expectedNumberOfValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <param name="luminanceUnit">Cd/m2=0,fL=1</param>
        public Dictionary<string, object> ConvertValueToFlt(UserIdentity userIdentity, string colorspace, string luminanceUnit, Dictionary<string, object> inputData)
        {
            // Returns the same dictionary unchanged for XYZ or for unit "0".
            if ((colorspace == 3.ToString()) || (luminanceUnit.Equals(0.ToString())))
            {
                return inputData;
            }

            // Only the group's display keys are copied, so any other entries are dropped, and a
            // key missing from inputData throws.
            var colorSpaceGroupStr = ColorSpaceGroupPartsStrDict[colorspace];
            Dictionary<string, object> convertedDataDict = new Dictionary<string, object>();

            foreach (var data in colorSpaceGroupStr)
            {
                if (data.Equals("Lv"))
                {
                    // Only the entry named "Lv" is converted to fL.
                    double tmpValue = Utilities.ConvertLuminanceUnit.ConvertCdToFl(Convert.ToDouble(inputData[data]));
                    convertedDataDict.Add(data, tmpValue);
                }
                else
                {
                    // Other entries are copied as doubles.
                    convertedDataDict.Add(data, Convert.ToDouble(inputData[data]));
                }
            }

            return convertedDataDict;
        }

        /// <param name="luminanceUnit">Cd/m2=0,fL=1</param>
        public double[] ConvertValueToFlt(UserIdentity userIdentity, string colorspace, string luminanceUnit, object inputData)
        {
            // Accepts a double[] as is; otherwise the value is treated as a List<object> and each
            // element is parsed from its string form. Any other type gives a null list and throws.
            double[] cvtSrc = inputData as double[];

            if (cvtSrc == null)
            {
                cvtSrc = (inputData as List<object>).Select(s => Double.Parse(s.ToString())).ToArray<double>();
            }

            // With no conversion the source array itself is returned, not a copy.
            if ((colorspace == 3.ToString()) ||
                (luminanceUnit.Equals(0.ToString())))
            {
                return cvtSrc;
            }

            // A new array of the same length holds the converted values.
            double[] retData = new double[cvtSrc.Count()];

            int roopCnt = 0;
            foreach (var data in cvtSrc)
            {
                var cnvSrc = (double)data;

                // Lv
                if (roopCnt == 0)
                {
                    // Element 0 is taken as Lv: [100, 0.31, 0.33] becomes [fL of 100, 0.31, 0.33].
                    var cnvDst = Utilities.ConvertLuminanceUnit.ConvertCdToFl(cnvSrc);
                    retData[roopCnt] = cnvDst;
                }
                // x,y
                else
                {
                    // All later elements are copied unchanged.
                    retData[roopCnt] = cnvSrc;
                }
                roopCnt++;
            }

            return retData;
        }

        /// <summary>
        /// The reverse of the array overload of ConvertValueToFlt. The input must be a double[]
        /// because of the direct cast; only element 0 is converted from fL to cd/m2.
        /// </summary>
        public double[] ConvertValueToCdm2(UserIdentity userIdentity, string colorspace, string luminanceUnit, object inputData)
        {
            double[] pCvtSrc = (double[])inputData;

            if ((colorspace == 3.ToString()) ||
                (luminanceUnit.Equals(0.ToString())))
            {
                // The same array reference is returned when there is nothing to convert.
                return pCvtSrc;
            }

            double[] retData = new double[pCvtSrc.Count()];

            int roopCnt = 0;
            foreach (var data in pCvtSrc)
            {
                var cnvSrc = (double)data;

                // Lv
                if (roopCnt == 0)
                {
                    // Element 0 is taken as Lv and converted back to cd/m2.
                    var cnvDst = Utilities.ConvertLuminanceUnit.ConvertFlToCd(cnvSrc);
                    retData[roopCnt] = cnvDst;
                }
                // x,y
                else
                {
                    retData[roopCnt] = cnvSrc;
                }
                roopCnt++;
            }

            return retData;
        }

    }
}
