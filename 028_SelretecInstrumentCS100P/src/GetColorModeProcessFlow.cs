/*
 * Builds the reply for the colour-mode query from the last device response. ExceuteProcess sets
 * the shared fields, then copies DeviceStatus and ResponseCode. It copies the listed ColorSpace
 * field only when the code does not start with "ER", and a missing ResponseCode makes the indexer
 * throw.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.Instrument.CS100P
{
    public class GetColorModeProcessFlow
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
            // For the LS-150 and LS-160 instrument IDs the reported ColorSpace is replaced by 5
            // whatever the device returned. The indexer also adds the key if the reply lacked it.
            // The comparison is exact and case-sensitive.
            if (userIdentity.InstrumentId.Equals("LS-150") || userIdentity.InstrumentId.Equals("LS-160"))
            {
                returnValueDict["ColorSpace"] = 5;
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
