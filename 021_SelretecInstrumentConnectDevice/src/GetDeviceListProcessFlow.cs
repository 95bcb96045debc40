/*
 * Merges the responses of every device in a functionality request into one flat key/value map. It
 * stores that map under "IdsObjReturnValue" in a new ReturnResponse and returns the same request
 * object. ExceuteProcess puts the request into fields before calling GetReturnData, which reads
 * them. Because of those fields, one instance should serve one call at a time.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.ConnectDevice
{
    public class GetDeviceListProcessFlow
    {
        private UserIdentity userIdentity;
        private FunctionalitySetting myFunctionalitySetting;
        private Dictionary<string, object> returnValueDict;

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            myFunctionalitySetting = functionalitySetting;
            userIdentity = functionalitySetting.User;
            // Any ReturnResponse already on the request is replaced, not merged.
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            GetReturnData();
            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", returnValueDict);
            return functionalitySetting;
        }

        private void GetReturnData()
        {
            returnValueDict = new Dictionary<string, object>();
            // With no device responses the map stays empty, but it is still stored under
            // "IdsObjReturnValue".
            if (myFunctionalitySetting.DeviceResponseDictionary.Count == 0)
            {
                return;
            }
            foreach (ResponseDictionary responseDictionary in myFunctionalitySetting.DeviceResponseDictionary)
            {
                foreach (KeyValuePair<string, object> kvp in responseDictionary.Response)
                {
                    // Keys from all devices share one flat dictionary. A key such as
                    // "ResponseCode" returned by two devices keeps the last device's value.
                    returnValueDict[kvp.Key] = kvp.Value;
                }
            }
        }
    }
}
