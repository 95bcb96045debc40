/*
 * Converts the last device response in a FunctionalitySetting into the return dictionary for a
 * synchronizing mode query. After DeviceStatus and ResponseCode are copied, the registered
 * parameter names are copied only for codes not starting with "ER". SynchronizingFrequency is then
 * rescaled from hundredths to a double, and the dictionary is stored as "IdsObjReturnValue" in a
 * fresh ReturnResponse.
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
    public class GetSyncModeProcessFlow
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

            // A missing ResponseCode makes this lookup throw.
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
                // A name already present in returnValueDict, such as DeviceStatus, would make Add
                // throw on a duplicate key.
                if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(name))
                {
                    returnValueDict.Add(name, this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response[name]);
                }
            }

            // This is an unboxing cast, so the response must hold SynchronizingFrequency as a
            // boxed ushort; any other numeric type throws InvalidCastException.
            ushort syncFrequency = (ushort)returnValueDict["SynchronizingFrequency"];
            // Dividing as double keeps the hundredths: raw 5995 gives 59.95 rather than 59.
            double syncFrequencyDouble = (double)syncFrequency / 100;
            returnValueDict["SynchronizingFrequency"] = syncFrequencyDouble;


        }

        private void GetReturnDeviceStatusData()
        {
            if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("DeviceStatus"))
            {
                this.returnValueDict.Add("DeviceStatus", this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response["DeviceStatus"].ToString());

            }

            if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("ResponseCode"))
            {
                // ResponseCode is stored as a string, so the "ER" check in ExceuteProcess compares
                // text, not a number.
                this.returnValueDict.Add("ResponseCode", this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response["ResponseCode"].ToString());
            }
        }
    }
}
