/*
 * Builds the result for reading one sample together with its measurement conditions. Status and
 * code come from the last reply. Unless the code starts with "ER", each parameter name for the
 * functionality is looked up in that same last reply and copied into the result. The copied fields
 * are then trimmed for two instrument ids and converted to display units. The result is placed
 * under "IdsObjReturnValue" in a new ReturnResponse.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class ReadSampleDataIncludeConditionProcessFlow
    {
        private UserIdentity userIdentity;
        private FunctionalitySetting myFunctionalitySetting;
        private Dictionary<string, object> returnValueDict;

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            this.userIdentity = functionalitySetting.User;

            functionalitySetting.ReturnResponse = new Dictionary<string, object>();
            // Throws KeyNotFoundException if the functionality name has no entry in the shared
            // table.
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
            // Only the last reply is read, so names held only in earlier replies are not returned.
            foreach (string item in nameList)
            {
                // If nameList repeats a name, or lists DeviceStatus or ResponseCode, Add throws
                // ArgumentException.
                if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(item))
                {
                    this.returnValueDict.Add(item, this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response[item]);
                }
            }

            // For these two instrument ids the CCF fields are dropped. Remove ignores absent keys.
            if (userIdentity.InstrumentId.Equals("CS-150") || userIdentity.InstrumentId.Equals("CS-160"))
            {
                this.returnValueDict.Remove("CCFMode");
                this.returnValueDict.Remove("CCFCoefficient");
            }

            if (this.returnValueDict.ContainsKey("SynchronizingFrequency"))
            {
                // The stored value must be a boxed ushort or the unboxing cast throws
                // InvalidCastException. Hundredths become units: 6000 becomes 60.0.
                ushort hz = (ushort)this.returnValueDict["SynchronizingFrequency"];
                double temp = hz;
                this.returnValueDict["SynchronizingFrequency"] = temp / 100;
            }
            if (this.returnValueDict.ContainsKey("ManualMeasurementTime"))
            {
                // Tenths become units: 25 becomes 2.5. Convert.ToByte throws OverflowException
                // above 255.
                byte second = System.Convert.ToByte(this.returnValueDict["ManualMeasurementTime"]);
                double temp2 = second;
                this.returnValueDict["ManualMeasurementTime"] = temp2 / 10;
            }
            if (this.returnValueDict.ContainsKey("MeasurementData_Year"))
            {
                // This year and the two below are offsets from 2000: a stored 23 becomes 2023.
                byte year = System.Convert.ToByte(this.returnValueDict["MeasurementData_Year"]);
                int yearInt = year;
                this.returnValueDict["MeasurementData_Year"] = yearInt + 2000;
            }
            if (this.returnValueDict.ContainsKey("TargetSet_Year"))
            {
                byte year = System.Convert.ToByte(this.returnValueDict["TargetSet_Year"]);
                int yearInt = year;
                this.returnValueDict["TargetSet_Year"] = yearInt + 2000;
            }
            if (this.returnValueDict.ContainsKey("UserCalibration_Year"))
            {
                byte year = System.Convert.ToByte(this.returnValueDict["UserCalibration_Year"]);
                int yearInt = year;
                this.returnValueDict["UserCalibration_Year"] = yearInt + 2000;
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
        }
    }
}
