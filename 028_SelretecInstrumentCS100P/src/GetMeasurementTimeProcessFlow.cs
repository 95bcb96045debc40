/*
 * Builds the return dictionary for a measurement time query from the last device response in a
 * FunctionalitySetting. ExceuteProcess copies DeviceStatus and ResponseCode, then copies the
 * functionality's registered parameters unless the code starts with "ER". It rescales
 * ManualMeasurementTime from tenths to a double and places the dictionary under
 * "IdsObjReturnValue" in a newly created ReturnResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.Constants;

namespace Selretec.Instrument.CS100P
{
    public class GetMeasurementTimeProcessFlow
    {
        private UserIdentity userIdentity;

        private FunctionalitySetting myFunctionalitySetting = null;

        private Dictionary<string, object> returnValueDict = null;

        private List<string> nameList = new List<string>();


        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;

            this.userIdentity = functionalitySetting.User;
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            nameList = (List<string>)FunctionalityParameterDictionary.functionalityParamNameDict[functionalitySetting.FunctionalityName];
            returnValueDict = new Dictionary<string, object>();

            GetReturnDeviceStatusData();

            // This lookup throws if the last response carried no ResponseCode; an "ER" prefix
            // means only status and code are returned.
            if (!returnValueDict["ResponseCode"].ToString().StartsWith("ER"))
            {
                GetReturnDataParamList();
            }

            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", this.returnValueDict);

            return functionalitySetting;
        }

        private void GetReturnDataParamList()
        {
            foreach (string name in nameList)
            {
                if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(name))
                {
                    returnValueDict.Add(name, this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response[name]);
                }
            }

            // ManualMeasurementTime must be among the copied names and must convert to a byte, so
            // raw values run from 0 to 255.
            byte sampleMeasurementTime = Convert.ToByte(returnValueDict["ManualMeasurementTime"]);
            // Casting to double before dividing keeps the fraction: raw 25 gives 2.5, where
            // integer division would give 2.
            double sampleMeasurementTimeDouble = (double)sampleMeasurementTime / 10;
            returnValueDict["ManualMeasurementTime"] = sampleMeasurementTimeDouble;


        }

        private void GetReturnDeviceStatusData()
        {
            // Only the newest entry of DeviceResponseDictionary is read; Last throws if it is
            // empty.
            if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("DeviceStatus"))
            {
                this.returnValueDict.Add("DeviceStatus", this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response["DeviceStatus"].ToString());

            }

            if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("ResponseCode"))
            {
                this.returnValueDict.Add("ResponseCode", this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response["ResponseCode"].ToString());
            }
        }
    }
}
