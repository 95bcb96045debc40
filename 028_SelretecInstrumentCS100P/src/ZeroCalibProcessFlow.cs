/*
 * Keeps the user and setting in fields, gives the setting a new empty ReturnResponse, and returns
 * that same setting object.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.Constants;

namespace Selretec.Instrument.CS100P
{
    public class ZeroCalibProcessFlow
    {
        private UserIdentity userIdentity;

        private Calibration zeroCalibration;

        private FunctionalitySetting myFunctionalitySetting = null;

        private ViewCommunicationStatus viewCommunicationStatus;
        

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            this.userIdentity = functionalitySetting.User;
            // Any entries already in ReturnResponse are discarded here, so the returned setting
            // always carries an empty response dictionary.
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            return functionalitySetting;
        }


    }
}
