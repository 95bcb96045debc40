/*
 * Builds the full instrument-settings result. ExceuteProcess first takes DeviceStatus and
 * ResponseCode from the last reply. Only when that code does not start with "ER" does it merge
 * every other key from all replies and convert the frequency and time fields. The result goes
 * under "IdsObjReturnValue" in a new ReturnResponse, and the same setting object is returned.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class GetInstrumentAllSettingsProcessFlow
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

            // Indexing throws KeyNotFoundException if the last reply had no ResponseCode, so every
            // reply set must end with one.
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
                // Every key except status and code is copied. A key repeated across replies makes
                // Add throw ArgumentException.
                foreach (KeyValuePair<string, object> dictionaryItem in responseDictionary.Response)
                {
                    if (!dictionaryItem.Key.Equals("DeviceStatus") && !dictionaryItem.Key.Equals("ResponseCode"))
                        this.returnValueDict.Add(dictionaryItem.Key, dictionaryItem.Value);
                }
            }
            if (this.returnValueDict.ContainsKey("SynchronizingFrequency"))
            {
                // This is an unboxing cast, so the stored value must be a boxed ushort or
                // InvalidCastException follows. Hundredths become units: 6000 becomes 60.0.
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

            // For the two instrument ids checked here, ColorSpace is set to 5 whatever the device
            // sent.
            if (userIdentity.InstrumentId.Equals("LS-150") || userIdentity.InstrumentId.Equals("LS-160"))
            {
                this.returnValueDict["ColorSpace"] = 5;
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
