/*
 * Handles a device disconnect by copying the last device response's status and code into the
 * returned setting and flagging any error response; nothing is written to storage.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using System.Linq;

namespace Selretec.Instrument.CS100P
{
    public class DisconnectProcessFlow
    {
        UserIdentity userIdentity;
        FunctionalitySetting myFunctionalitySetting;
        Dictionary<string, object> returnValueDict;

        /// <summary>
        /// Creates returnValueDict before GetReturnDeviceStatusData, which adds to it. Returns the
        /// same setting object it received, now carrying ReturnResponse and possibly ErrorMessage.
        /// </summary>
        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            userIdentity = functionalitySetting.User;
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();
            returnValueDict = new Dictionary<string, object>();

            GetReturnDeviceStatusData();
            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", returnValueDict);

            return functionalitySetting;
        }

        void GetReturnDeviceStatusData()
        {
            // Last() throws on an empty response sequence; each key is copied only when it is
            // present.
            if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("DeviceStatus"))
            {
                returnValueDict.Add("DeviceStatus", myFunctionalitySetting.DeviceResponseDictionary.Last().Response["DeviceStatus"].ToString());
            }
            if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("ResponseCode"))
            {
                returnValueDict.Add("ResponseCode", myFunctionalitySetting.DeviceResponseDictionary.Last().Response["ResponseCode"].ToString());
            }

            // Responses without a ResponseCode key are skipped; any code starting
            // with "ER" sets the same message, so repeated errors give one message.
            foreach (var item in myFunctionalitySetting.DeviceResponseDictionary)
            {
                // ErrorMessage is only ever set here, never cleared, so any earlier value stays
                // when no ER code appears.
                if (item.Response.ContainsKey("ResponseCode") && item.Response["ResponseCode"].ToString().StartsWith("ER"))
                {
                    myFunctionalitySetting.ErrorMessage = "Send command responseCode is ER";
                }
            }

        }

        List<string> nameList = new List<string>();
    }
}
