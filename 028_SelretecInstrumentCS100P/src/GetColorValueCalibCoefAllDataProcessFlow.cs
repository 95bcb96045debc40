/*
 * Builds the reply for the full user-calibration query from a device conversation that may span
 * several responses. The status keys come from the first response. Each listed field is taken from
 * the first response and then overwritten by the last, so later data wins. ExceuteProcess must set
 * the shared fields before the helpers run, and the field copy runs only when the first response's
 * ResponseCode does not start with "ER". LS-150 and LS-160 replies get fixed colour spaces and
 * partly zeroed white-point values.
 */
using Selretec.Rest.DTO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.Instrument.CS100P
{
    public class GetColorValueCalibCoefAllDataProcessFlow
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
                // Each field is looked up in both the first and the last response. With a single
                // response, First and Last are the same entry; a value found in the last response
                // replaces the one taken from the first.
                if (myFunctionalitySetting.DeviceResponseDictionary.First().Response.ContainsKey(name))
                {
                    returnValueDict.Add(name, myFunctionalitySetting.DeviceResponseDictionary.First().Response[name]);
                }
                if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey(name))
                {
                    returnValueDict[name] = myFunctionalitySetting.DeviceResponseDictionary.Last().Response[name];
                }
            }
            // For LS-150 and LS-160, both colour-space entries are forced to 5, and elements 1 and
            // 2 of the W measurement and W master lists are set to 0. Each W value must be a
            // List<object> with at least three elements, otherwise the cast or indexing throws.
            // Example: [a, b, c] becomes [a, 0, 0].
            if (userIdentity.InstrumentId.Equals("LS-150") || userIdentity.InstrumentId.Equals("LS-160"))
            {
                returnValueDict["UserCalibrationMeasDataColorSpace"] = 5;
                returnValueDict["UserCalibrationMasterColorSpace"] = 5;
                var uCMDW = (List<object>)returnValueDict["UserCalibrationMeasDataW"];
                uCMDW[1] = 0;
                uCMDW[2] = 0;
                // The same list object is written back; the indexer assignment keeps the key in
                // place.
                returnValueDict["UserCalibrationMeasDataW"] = uCMDW;

                var uCMCVW = (List<object>)returnValueDict["UserCalibrationMasterColorValueW"];
                uCMCVW[1] = 0;
                uCMCVW[2] = 0;
                returnValueDict["UserCalibrationMasterColorValueW"] = uCMCVW;
            }
        }
        private void GetReturnDeviceStatusData()
        {
            // Unlike the other flows, status is read from the first response, so an "ER" code in a
            // later response does not suppress the data copy.
            if (myFunctionalitySetting.DeviceResponseDictionary.First().Response.ContainsKey("DeviceStatus"))
            {
                returnValueDict
                    .Add("DeviceStatus", myFunctionalitySetting
                               .DeviceResponseDictionary
                               .First()
                               .Response["DeviceStatus"].ToString()
                               );
            }
            if (myFunctionalitySetting.DeviceResponseDictionary.First().Response.ContainsKey("ResponseCode"))
            {
                returnValueDict
                    .Add("ResponseCode", myFunctionalitySetting
                               .DeviceResponseDictionary
                               .First()
                               .Response["ResponseCode"].ToString()
                               );
            }

        }
    }
}
