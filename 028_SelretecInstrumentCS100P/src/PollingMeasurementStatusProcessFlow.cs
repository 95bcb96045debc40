/*
 * Builds the polling result for a measurement's status. The parameter names for the functionality
 * are looked up first, then status and code are taken from the last reply. Only when that code
 * does not start with "ER" is each listed name found in any reply copied into the result. The
 * result is stored under "IdsObjReturnValue" in a new ReturnResponse.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class PollingMeasurementStatusProcessFlow
    {
        private UserIdentity userIdentity;
        private FunctionalitySetting myFunctionalitySetting;
        private Dictionary<string, object> returnValueDict;

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            this.userIdentity = functionalitySetting.User;

            functionalitySetting.ReturnResponse = new Dictionary<string, object>();
            // Throws KeyNotFoundException if the functionality name is missing from the shared
            // table. This happens before any reply is examined.
            this.nameList = FunctionalityParameterDictionary.functionalityParamNameDict[functionalitySetting.FunctionalityName];

            this.returnValueDict = new Dictionary<string, object>();
            GetReturnDeviceStatusData();

            // Throws KeyNotFoundException if the last reply carried no ResponseCode.
            if (!this.returnValueDict["ResponseCode"].ToString().StartsWith("ER"))
            {
                GetReturnDataParamList();
            }

            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", this.returnValueDict);
            return functionalitySetting;
        }

        private List<string> nameList = new List<string>();

        private void GetReturnDataParamList()
        {
            foreach (ResponseDictionary responseDictionary in this.myFunctionalitySetting.DeviceResponseDictionary)
            {
                foreach (string item in nameList)
                {
                    if (responseDictionary.Response.ContainsKey(item))
                    {
                        // Values are copied as stored, with no conversion. A name found in two
                        // replies, or a status key in nameList, makes Add throw ArgumentException,
                        // because status and code are already present.
                        this.returnValueDict.Add(item, responseDictionary.Response[item]);
                    }
                }
            }
        }

        private void GetReturnDeviceStatusData()
        {
            // Last() throws InvalidOperationException on an empty reply list.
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
