/*
 * Turns a batch of sample replies into one result with one entry per sample. Status and code come
 * from the last reply. Unless the code starts with "ER", each reply becomes its own dictionary
 * under SampleNo1, SampleNo2 and so on, in reply order. Frequency, time and year fields are
 * converted, and the CCF fields are dropped for two instrument ids. The whole result is stored
 * under "IdsObjReturnValue" in a new ReturnResponse.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class ReadRangeSampleDataProcessFlow
    {
        private UserIdentity userIdentity;
        private FunctionalitySetting myFunctionalitySetting;
        private Dictionary<string, object> returnValueDict;

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            this.userIdentity = functionalitySetting.User;

            functionalitySetting.ReturnResponse = new Dictionary<string, object>();
            // Uses the parameter list stored under a fixed key rather than this call's
            // functionality name, so every reply is filtered by the same names as a single sample
            // read.
            this.nameList = FunctionalityParameterDictionary.functionalityParamNameDict["READ_SAMPLE_DATA_INCLUDE_CONDITION"];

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
            // Numbering starts at 1 and follows reply order: three replies give SampleNo1,
            // SampleNo2 and SampleNo3.
            int sampleNo = 1;
            // Every reply is treated as a sample, including the last one, which also supplied the
            // status and code.
            foreach (ResponseDictionary responseDictionary in this.myFunctionalitySetting.DeviceResponseDictionary)
            {
                // A fresh dictionary per reply keeps each sample's keys apart, so the same name in
                // different replies does not clash.
                Dictionary<string, object> valueDict = new Dictionary<string, object>();

                foreach (string item in nameList)
                {
                    if (responseDictionary.Response.ContainsKey(item))
                    {
                        valueDict.Add(item, responseDictionary.Response[item]);
                    }
                }
                // For these two instrument ids the CCF fields are removed. Remove does nothing
                // when a key is absent.
                if (userIdentity.InstrumentId.Equals("CS-150") || userIdentity.InstrumentId.Equals("CS-160"))
                {
                    valueDict.Remove("CCFMode");
                    valueDict.Remove("CCFCoefficient");
                }

                if (valueDict.ContainsKey("SynchronizingFrequency"))
                {
                    // The stored value must be a boxed ushort or the unboxing cast throws
                    // InvalidCastException. Hundredths become units: 6000 becomes 60.0.
                    ushort hz = (ushort)valueDict["SynchronizingFrequency"];
                    double temp = hz;
                    valueDict["SynchronizingFrequency"] = temp / 100;
                }
                if (valueDict.ContainsKey("ManualMeasurementTime"))
                {
                    // Tenths become units: 25 becomes 2.5.
                    byte second = System.Convert.ToByte(valueDict["ManualMeasurementTime"]);
                    double temp2 = second;
                    valueDict["ManualMeasurementTime"] = temp2 / 10;
                }
                if (valueDict.ContainsKey("MeasurementData_Year"))
                {
                    // This year and the two below are offsets from 2000: 23 becomes 2023. Values
                    // above 255 make Convert.ToByte throw OverflowException.
                    byte year = System.Convert.ToByte(valueDict["MeasurementData_Year"]);
                    int yearInt = year;
                    valueDict["MeasurementData_Year"] = yearInt + 2000;
                }
                if (valueDict.ContainsKey("TargetSet_Year"))
                {
                    byte year = System.Convert.ToByte(valueDict["TargetSet_Year"]);
                    int yearInt = year;
                    valueDict["TargetSet_Year"] = yearInt + 2000;
                }
                if (valueDict.ContainsKey("UserCalibration_Year"))
                {
                    byte year = System.Convert.ToByte(valueDict["UserCalibration_Year"]);
                    int yearInt = year;
                    valueDict["UserCalibration_Year"] = yearInt + 2000;
                }

                // Each sample's dictionary sits next to DeviceStatus and ResponseCode at the top
                // level of the result.
                this.returnValueDict.Add(string.Format("SampleNo{0}", sampleNo), valueDict);
                sampleNo++;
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
