/*
 * Builds the reply for the colour-mode-display query from the last device response. ExceuteProcess
 * stores the request in fields that the two private helpers then read, so those helpers depend on
 * it running first. It copies DeviceStatus and ResponseCode, and only when the ResponseCode does
 * not start with "ER" does it copy the listed fields. It then narrows ColorModeDisplay from a
 * per-colour-space list to the single entry for the requested colour space.
 */
using Selretec.Rest.DTO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.Instrument.CS100P
{
    public class GetColorModeDisplayOnOffProcessFlow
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
            nameList = FunctionalityParameterDictionary.functionalityParamNameDict[functionalitySetting.FunctionalityName];
            returnValueDict = new Dictionary<string, object>();
            GetReturnDeviceStatusData();
            // ResponseCode must be present in the last response, otherwise this indexer throws
            // KeyNotFoundException. On an "ER" code the reply carries only the status keys.
            if (!returnValueDict["ResponseCode"].ToString().StartsWith("ER"))
            {
                GetReturnDataParamList();
            }

            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", returnValueDict);
            return functionalitySetting;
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
            // Needs ColorModeDisplay to be a boxed List<object> and Settings["ColorSpace"] to be a
            // boxed int, otherwise the casts throw InvalidCastException. Example: with ColorSpace
            // 2 and a list [a, b, c, d], the reply holds c. An index past the end throws
            // ArgumentOutOfRangeException.
            var listdata = (List<object>)returnValueDict["ColorModeDisplay"];
            int colorSpace = (int)myFunctionalitySetting.Settings["ColorSpace"];
            returnValueDict["ColorModeDisplay"] = listdata[colorSpace];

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
