/*
 * Builds the return dictionary for a date and time query from the last device response in a
 * FunctionalitySetting. ExceuteProcess first copies DeviceStatus and ResponseCode. Only when the
 * code does not start with "ER" does it copy the parameter names registered for the functionality
 * and add 2000 to Year. It then stores the dictionary under "IdsObjReturnValue" in a fresh
 * ReturnResponse.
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
    public class GetDateTimeProcessFlow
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

            // ResponseCode must be present in the last response, or this lookup throws; a code
            // starting with "ER" leaves the dictionary with only status and code.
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
                // Names missing from the response are skipped, but a name already added, such as
                // ResponseCode, makes Add throw on the duplicate key.
                if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(name))
                {
                    returnValueDict.Add(name, this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response[name]);
                }
            }

            // Year must have been copied above and must fit in a byte; a raw 7 becomes 2007.
            int year = Convert.ToByte(returnValueDict["Year"]) + 2000;
            returnValueDict["Year"] = year;


        }

        private void GetReturnDeviceStatusData()
        {
            // Only the newest entry of DeviceResponseDictionary is read; Last throws if the
            // collection is empty.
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
