/*
 * Builds the maintenance-info result. Status and response code are taken from the last reply.
 * Unless the code starts with "ER", every other key from all replies is merged, and the two year
 * fields are shifted by 2000. The result is stored under "IdsObjReturnValue" in a new
 * ReturnResponse, and the same setting object is returned.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class GetMaintenanceInfoProcessFlow
    {
        private UserIdentity userIdentity;
        private FunctionalitySetting myFunctionalitySetting;
        private Dictionary<string, object> returnValueDict;

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            this.userIdentity = functionalitySetting.User;

            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            this.returnValueDict = new Dictionary<string, object>();
            GetReturnDeviceStatusData();

            // Throws KeyNotFoundException when the last reply lacks ResponseCode.
            if (!this.returnValueDict["ResponseCode"].ToString().StartsWith("ER"))
            {
                GetReturnData();
            }
            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", this.returnValueDict);
            return functionalitySetting;
        }

        private List<string> nameList = new List<string>();

        private void GetReturnData()
        {
            foreach (ResponseDictionary responseDictionary in this.myFunctionalitySetting.DeviceResponseDictionary)
            {
                foreach (KeyValuePair<string, object> dictionaryItem in responseDictionary.Response)
                {
                    // A key seen in two replies makes Add throw ArgumentException.
                    if (!dictionaryItem.Key.Equals("DeviceStatus") && !dictionaryItem.Key.Equals("ResponseCode"))
                        this.returnValueDict.Add(dictionaryItem.Key, dictionaryItem.Value);
                }
            }

            // These conversions are not guarded, so both year keys must be present or
            // KeyNotFoundException is thrown. Years are offsets from 2000: 23 becomes 2023. Values
            // above 255 make Convert.ToByte throw OverflowException.
            byte year = System.Convert.ToByte(this.returnValueDict["FactoryCalibration_Year"]);
            int yearInt = year;
            this.returnValueDict["FactoryCalibration_Year"] = yearInt + 2000;

            year = System.Convert.ToByte(this.returnValueDict["InitialStartUp_Year"]);
            yearInt = year;
            this.returnValueDict["InitialStartUp_Year"] = yearInt + 2000;
        }

        private void GetReturnDeviceStatusData()
        {
            // Last() throws InvalidOperationException when there are no replies.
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
