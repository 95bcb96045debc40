/*
 * Builds the device-info result from the instrument's replies held in a FunctionalitySetting.
 * ExceuteProcess looks up the parameter names for the functionality and copies each listed key
 * found in any reply into one result dictionary. It then rewrites the year and version fields for
 * display, and adds the status and response code last. Unlike the other flows, the data is copied
 * before the code is checked, so it comes back even when a reply reports an error. The result is
 * stored under "IdsObjReturnValue" in a fresh ReturnResponse, and the same setting object is
 * returned.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class GetDeviceInfoProcessFlow
    {
        private UserIdentity userIdentity;
        private FunctionalitySetting myFunctionalitySetting;
        /// <summary>
        /// Recreated on each call to ExceuteProcess; it holds the flat key/value result handed back
        /// to the caller.
        /// </summary>
        private Dictionary<string, object> returnValueDict;

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            this.userIdentity = functionalitySetting.User;

            functionalitySetting.ReturnResponse = new Dictionary<string, object>();
            // Throws KeyNotFoundException if the functionality name has no entry in the shared
            // parameter-name table.
            this.nameList = FunctionalityParameterDictionary.functionalityParamNameDict[functionalitySetting.FunctionalityName];

            this.returnValueDict = new Dictionary<string, object>();
            // Data keys go in before the status keys. Both steps use Add, so a name already added
            // by one step makes the other throw ArgumentException.
            GetReturnDataParamList();
            GetReturnDeviceStatusData();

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
                        // Add throws ArgumentException if a listed name turns up in two replies,
                        // so each name is expected in one reply only.
                        this.returnValueDict.Add(item, responseDictionary.Response[item]);
                    }
                }
            }

            // The year is held as an offset from 2000 in a byte: a stored 23 becomes 2023.
            // Convert.ToByte throws OverflowException above 255.
            if (this.returnValueDict.ContainsKey("FactoryCalibration_Year"))
            {
                byte year = System.Convert.ToByte(this.returnValueDict["FactoryCalibration_Year"]);
                int yearInt = year;
                this.returnValueDict["FactoryCalibration_Year"] = yearInt + 2000;
            }

            if (this.returnValueDict.ContainsKey("Year"))
            {
                byte temp2 = System.Convert.ToByte(this.returnValueDict["Year"]);
                int year2 = temp2;
                this.returnValueDict["Year"] = year2 + 2000;
            }
            if (this.returnValueDict.ContainsKey("SoftMinorVersion"))
            {
                // Zero-pads to two digits and turns the value into a string, so 5 becomes "05".
                this.returnValueDict["SoftMinorVersion"] = returnValueDict["SoftMinorVersion"].ToString().PadLeft(2, '0');
            }
            if (this.returnValueDict.ContainsKey("SoftFreeVersion"))
            {
                // Zero-pads to four digits, so 12 becomes "0012".
                this.returnValueDict["SoftFreeVersion"] = returnValueDict["SoftFreeVersion"].ToString().PadLeft(4, '0');
            }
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
            // Replaces the last reply's status and code with those of the first reply whose code
            // starts with "ER". If that reply carries no DeviceStatus, only the code is replaced.
            foreach (ResponseDictionary responseDictionary in this.myFunctionalitySetting.DeviceResponseDictionary)
            {
                if (responseDictionary.Response.ContainsKey("ResponseCode") && responseDictionary.Response["ResponseCode"].ToString().StartsWith("ER"))
                {
                    this.returnValueDict["ResponseCode"] = responseDictionary.Response["ResponseCode"].ToString();
                    if (responseDictionary.Response.ContainsKey("DeviceStatus"))
                    {
                        this.returnValueDict["DeviceStatus"] = responseDictionary.Response["DeviceStatus"].ToString();
                    }
                    break;
                }
            }
        }
    }
}
