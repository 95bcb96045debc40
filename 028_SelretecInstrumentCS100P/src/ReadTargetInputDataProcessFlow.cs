/*
 * Builds the result for reading target input data. Status and code come from the last reply.
 * Unless the code starts with "ER", the functionality's parameter names are copied from that last
 * reply and the target year is shifted by 2000. For two instrument ids, the colour space and
 * colour value are also replaced. The result is placed under "IdsObjReturnValue" in a new
 * ReturnResponse.
 */
namespace Selretec.Instrument.CS100P
{
    using Selretec.Rest.DTO;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class ReadTargetInputDataProcessFlow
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
            foreach (string item in nameList)
            {
                // Only the last reply is read. A listed name that is already present makes Add
                // throw ArgumentException.
                if (this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(item))
                {
                    this.returnValueDict.Add(item, this.myFunctionalitySetting.DeviceResponseDictionary.Last().Response[item]);
                }
            }

            // TargetSet_Year must be present and stored as a boxed byte, or KeyNotFoundException
            // or InvalidCastException follows. A stored 23 becomes 2023.
            byte year = (byte)returnValueDict["TargetSet_Year"];
            int yearInt = year;
            this.returnValueDict["TargetSet_Year"] = yearInt + 2000;

            // For these two instrument ids, TargetColorSpace is set to 5. TargetColorValue is
            // rebuilt as three doubles with TargetValueY first, so 120 gives {120, 0, 0}.
            // TargetValueY must exist or KeyNotFoundException is thrown.
            if (userIdentity.InstrumentId.Equals("LS-150") || userIdentity.InstrumentId.Equals("LS-160"))
            {
                this.returnValueDict["TargetColorSpace"] = 5;
                double[] point = { System.Convert.ToDouble(returnValueDict["TargetValueY"]), 0, 0 };
                this.returnValueDict["TargetColorValue"] = point;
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
