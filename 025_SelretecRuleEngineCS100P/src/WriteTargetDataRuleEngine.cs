/*
 * Writes one target record with a single STVS command on parameter block 0. TargetDataName is
 * first normalised or validated, and a name with unprintable characters returns a locally built
 * error response without contacting the device. The record is stamped with the current local time,
 * and for two instrument IDs the colour space and colour value are overridden before every field
 * is mapped into the parameter dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.RuleEngine;
using Selretec.Utilities;

namespace Selretec.RuleEngine.CS100P
{
    public class WriteTargetDataRuleEngine
    {
        UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, String functionalityName, Dictionary<String, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> retObj = new List<ResponseDictionary>();

            // start exec
            string strCmdId;
            string paramBlockId;
            
            //STVS
            strCmdId = "STVS";
            paramBlockId = "0";
            // The time is read once so every TargetSet_* field comes from the same instant rather
            // than spanning a second or minute boundary.
            DateTime timeNow = DateTime.Now;

            if (inputSettings["TargetDataName"] == null)
            {
                // Replacements are written back into the caller's inputSettings, so the caller
                // sees them after Execute returns.
                inputSettings["TargetDataName"] = "";
            }
            else if (inputSettings["TargetDataName"].ToString() == "")
            {
                // An empty name is replaced by the text ByteHelper.ByteToString builds from a
                // zero-filled 12-byte buffer.
                byte[] strByte = new byte[12];
                inputSettings["TargetDataName"] = ByteHelper.ByteToString(strByte, 0, 12);
            }
            else if (!CheckIdStringRange(inputSettings["TargetDataName"].ToString()))
            {
                // A name with any character outside space to tilde yields a single response with
                // ResponseCode "ER2 " and DeviceStatus 2^31, which is 2147483648 as text, and no
                // STVS is sent. The update lambdas keep any value already present in Response.
                ResponseDictionary strCon1 = new ResponseDictionary();
                ((ConcurrentDictionary<string, object>)strCon1.Response).AddOrUpdate("ResponseCode", "ER2 ", (key, value) => value);
                ((ConcurrentDictionary<string, object>)strCon1.Response).AddOrUpdate("DeviceStatus", (Convert.ToInt64(Math.Pow(2, 32 - 1))).ToString(), (key, value) => value);
                retObj.Add(strCon1);
                return retObj;
            }

            // Removing the first character leaves the year's last three digits, and
            // Convert.ToInt32 drops leading zeros, so years 2000 to 2099 give their last two
            // digits.
            string strTmp = timeNow.Year.ToString().Remove(0, 1);
            int iYear = Convert.ToInt32(strTmp);
            if (userIdentity.InstrumentId.Equals("LS-150") || userIdentity.InstrumentId.Equals("LS-160"))
            {
                inputSettings["TargetColorSpace"] = 0 ;
                // TargetColorValue must be a double[] with at least one element. Only its first
                // element is kept, followed by 0 and 1.
                double[] tmp = (double[])inputSettings["TargetColorValue"];
                double[] tmpd = { tmp[0],0,1}; 
                inputSettings["TargetColorValue"] = tmpd;
            }
            List<InputParameter> _inputParameterValueList = new List<InputParameter>();
            Dictionary<string, object> finalParamCon = new Dictionary<string, object>()
            {
                {"TargetNo",  inputSettings["TargetNo"]},
                {"TargetDataName",  inputSettings["TargetDataName"]},
                {"TargetSet_Year",  iYear},
                {"TargetSet_Month",  timeNow.Month},
                {"TargetSet_Date",  timeNow.Day},
                {"TargetSet_Hour",  timeNow.Hour},
                {"TargetSet_Minute",  timeNow.Minute},
                {"TargetSet_Second",  timeNow.Second},
                {"TargetColorSpace",  inputSettings["TargetColorSpace"]},
                {"TargetColorValue",  inputSettings["TargetColorValue"]},
                {"TargetValueX",  inputSettings["X"]},
                {"TargetValueY",  inputSettings["Y"]},
                {"TargetValueZ",  inputSettings["Z"]},
            };

            DeviceResponseService.UpdateInputParameterList(paramBlockId, finalParamCon, ref _inputParameterValueList);

            Dictionary<string, object> _inputCommandParamDictionary = new Dictionary<string, object>() { { strCmdId, _inputParameterValueList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(strCmdId, userIdentity, ref retObj, _inputCommandParamDictionary);


            return retObj;
        }

        /// <summary>
        /// Returns false at the first character outside printable ASCII from space to tilde. An
        /// empty string returns true.
        /// </summary>
        private bool CheckIdStringRange(string idstr)
        {
            foreach (char c in idstr)
            {
                if (c < ' ' || '~' < c)
                    return false;
            }
            return true;
        }
    }
}
