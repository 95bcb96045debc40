/*
 * Two GET-only, Serializable ServiceStack requests. LastCalibration carries a user, an instrument,
 * a calibration type and an optional date. FunctionalitySetting carries a named functionality with
 * its user, settings, device responses and a return map.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [global::System.Serializable]
    [Route("/LastCalibration", "GET")]
    public class LastCalibration:IReturn<LastCalibration>
    {
        public string UserId { get; set; }
        public string InstrumentId { get; set; }
        public String CalibrationType { get; set; }
        public DateTime? CalibrationDate { get; set; }
    }

    [global::System.Serializable]
    [Route("/FunctionalitySetting", "GET")]
    public class FunctionalitySetting:IReturn<FunctionalitySetting>
    {
        public String FunctionalityName { get; set; }
        public string InstrumentId { get; set; }
        public string ErrorMessage { get; set; }
        public UserIdentity User { get; set; }
        public List<ResponseDictionary> DeviceResponseDictionary { get; set; }
        /// <summary>
        /// Keys are ints, each mapping to its own list of responses. Unlike DeviceJob, nothing here
        /// seeds these collections, so they start null.
        /// </summary>
        public Dictionary<int, List<ResponseDictionary>> AverageDeviceResponseDictionary { get; set; }

        public Dictionary<string, object> Settings { get; set; }
        public Dictionary<string, object> ReturnResponse { get; set; }
    }

}
