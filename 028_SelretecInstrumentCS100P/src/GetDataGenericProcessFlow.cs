/*
 * Builds a reply from the last device response for any functionality name. Names listed in
 * FunctionalityParameterDictionary get the same status check as the other flows: DeviceStatus and
 * ResponseCode are copied, and the listed fields follow only when the code does not start with
 * "ER". Those fields are then adjusted per instrument and rescaled into user units. Names that are
 * not listed skip both the check and the conversions, and every key of the last response is copied
 * as is. ExceuteProcess sets the shared fields that all three private helpers read.
 */
using Selretec.Rest.DTO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.Instrument.CS100P
{
    public class GetDataGenericProcessFlow
    {
        #region Private Members
        UserIdentity userIdentity;
        FunctionalitySetting myFunctionalitySetting;
        Dictionary<string, object> returnValueDict;
        List<string> nameList = new List<string>();
        #endregion
        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            myFunctionalitySetting = functionalitySetting;
            userIdentity = functionalitySetting.User;
            functionalitySetting.ReturnResponse =
                      new Dictionary<string, object>();
            returnValueDict = new Dictionary<string, object>();
            // ContainsKey avoids the KeyNotFoundException that the fixed-name flows would raise.
            // It also picks the path, so only listed names need a ResponseCode entry.
            if (FunctionalityParameterDictionary.functionalityParamNameDict.ContainsKey(functionalitySetting.FunctionalityName))
            {
                nameList = FunctionalityParameterDictionary.functionalityParamNameDict[functionalitySetting.FunctionalityName];
                GetReturnDeviceStatusData();

                if (!returnValueDict["ResponseCode"].ToString().StartsWith("ER"))
                {
                    GetReturnDataParamList();
                }
            }
            else
            {
                GetReturnData();
            }
            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", returnValueDict);
            return functionalitySetting;
        }
        /// <summary>
        /// Copies every key of the last response unchanged, including DeviceStatus and ResponseCode
        /// with their original value types rather than as strings.
        /// </summary>
        private void GetReturnData()
        {
            foreach (var returnData in myFunctionalitySetting.DeviceResponseDictionary.Last().Response)
            {
                returnValueDict.Add(returnData.Key, returnData.Value);
            }
        }
        private void GetReturnDataParamList()
        {
            foreach (var name in nameList)
            {
                if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(name))
                {
                    returnValueDict.Add(name, myFunctionalitySetting.DeviceResponseDictionary.Last().Response[name]);
                }
            }
            // For CS-150 and CS-160 the CCF entries are dropped from the reply. Remove does
            // nothing when a key is absent, so lists without CCF fields pass through unchanged.
            if (userIdentity.InstrumentId.Equals("CS-150") || userIdentity.InstrumentId.Equals("CS-160"))
            {
                returnValueDict.Remove("CCFMode");
                returnValueDict.Remove("CCFCoefficient");
            }
            // The raw value must be a boxed UInt16, because unboxing another integer type throws
            // InvalidCastException. It is stored in hundredths: 6000 becomes 60.0.
            if (returnValueDict.ContainsKey("SynchronizingFrequency"))
            {
                UInt16 obj = (UInt16)returnValueDict["SynchronizingFrequency"];
                double dvalue = (double)obj;
                returnValueDict["SynchronizingFrequency"] = dvalue / 100.0;
            }
            // Convert.ToByte accepts any convertible numeric value but throws OverflowException
            // above 255. The value is in tenths: 25 becomes 2.5.
            if (returnValueDict.ContainsKey("ManualMeasurementTime"))
            {
                byte obj = Convert.ToByte(returnValueDict["ManualMeasurementTime"]);
                double dvalue = (double)obj;
                returnValueDict["ManualMeasurementTime"] = dvalue / 10.0;
            }
            // The three *_Year fields hold a one-byte offset from 2000, so the result lies in 2000
            // to 2255. Year and FactoryCalibration_Year, used by GET_DATE_TIME and
            // GET_DEVICE_INFO, are not adjusted here.
            if (returnValueDict.ContainsKey("MeasurementData_Year"))
            {
                byte obj = Convert.ToByte(returnValueDict["MeasurementData_Year"]);
                int dvalue = (int)obj;
                returnValueDict["MeasurementData_Year"] = dvalue + 2000;
            }
            if (returnValueDict.ContainsKey("TargetSet_Year"))
            {
                byte obj = Convert.ToByte(returnValueDict["TargetSet_Year"]);
                int dvalue = (int)obj;
                returnValueDict["TargetSet_Year"] = dvalue + 2000;
            }
            if (returnValueDict.ContainsKey("UserCalibration_Year"))
            {
                byte obj = Convert.ToByte(returnValueDict["UserCalibration_Year"]);
                int dvalue = (int)obj;
                returnValueDict["UserCalibration_Year"] = dvalue + 2000;
            }
        }
        private void GetReturnDeviceStatusData()
        {
            if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("DeviceStatus"))
            {
                returnValueDict
                    .Add("DeviceStatus", myFunctionalitySetting
                               .DeviceResponseDictionary
                               .Last()
                               .Response["DeviceStatus"].ToString()
                               );
            }
            if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("ResponseCode"))
            {
                returnValueDict
                    .Add("ResponseCode", myFunctionalitySetting
                               .DeviceResponseDictionary
                               .Last()
                               .Response["ResponseCode"].ToString()
                               );
            }

        }
    }
}
