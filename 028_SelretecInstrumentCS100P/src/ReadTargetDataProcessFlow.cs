/*
 * Builds the return dictionary for reading target data from the last device response in a
 * FunctionalitySetting. DeviceStatus and ResponseCode are copied first. Unless the code starts
 * with "ER", each registered parameter name present in the response is copied, and TargetSet_Year
 * is turned from a byte offset into a full year. The result goes under "IdsObjReturnValue" in a
 * new ReturnResponse.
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
    public class ReadTargetDataProcessFlow
    {
        private UserIdentity userIdentity;

        private FunctionalitySetting myFunctionalitySetting = null;

        private Dictionary<string, object> returnValueDict = null;

        private List<string> nameList = new List<string>();


        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;

            this.userIdentity = functionalitySetting.User;
            // ReturnResponse is replaced rather than appended to, so any earlier entries on the
            // setting are dropped.
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            nameList = (List<string>)FunctionalityParameterDictionary.functionalityParamNameDict[functionalitySetting.FunctionalityName];
            returnValueDict = new Dictionary<string, object>();

            GetReturnDeviceStatusData();

            // Requires ResponseCode in the last response; otherwise the indexer throws.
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

            
            // Unlike a Convert call, this unboxing cast needs TargetSet_Year boxed exactly as a
            // byte, and the key must have been copied above.
            byte yearValue = (byte)returnValueDict["TargetSet_Year"];
            // A raw 19 becomes 2019.
            int year = (int)(yearValue) + 2000;
            returnValueDict["TargetSet_Year"] = year;
        }

        private void GetReturnDeviceStatusData()
        {
            if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("DeviceStatus"))
            {
                // DeviceStatus is converted to its string form before it is stored.
                this.returnValueDict.Add("DeviceStatus", this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response["DeviceStatus"].ToString());

            }

            if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("ResponseCode"))
            {
                this.returnValueDict.Add("ResponseCode", this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response["ResponseCode"].ToString());
            }
        }
    }
}
