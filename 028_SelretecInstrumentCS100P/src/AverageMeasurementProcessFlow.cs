using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;

namespace Selretec.Instrument.CS100P
{
    /// <summary>
    /// Result of an average or interval measurement: the readings that Selretec.BusinessWorkflow AverageIntervalMeasure
    /// collected (one per average count, or the single reading of an interval) with their measured
    /// values (the float64 ones: X, Y, Z…) averaged, returned in the form of READ_LATEST_DATA.
    /// </summary>
    public class AverageMeasurementProcessFlow
    {
        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            string functionalityName = functionalitySetting.FunctionalityName;
            List<List<ResponseDictionary>> readings = functionalitySetting.AverageDeviceResponseDictionary != null
                ? functionalitySetting.AverageDeviceResponseDictionary.Values.ToList()
                : new List<List<ResponseDictionary>> { functionalitySetting.DeviceResponseDictionary };
            List<ResponseDictionary> last = readings.Last();
            for (int i = 0; i < last.Count; i++)
            {
                foreach (string key in last[i].Response.Keys.ToList())
                {
                    if (last[i].Response[key] is double)
                    {
                        last[i].Response[key] = readings.Average(r => (double)r[i].Response[key]);
                    }
                }
            }

            functionalitySetting.DeviceResponseDictionary = last;
            functionalitySetting.FunctionalityName = "READ_LATEST_DATA";
            functionalitySetting = new GetDataGenericProcessFlow().ExceuteProcess(functionalitySetting);
            functionalitySetting.FunctionalityName = functionalityName;
            return functionalitySetting;
        }
    }
}
