/*
 * Keeps the user and FunctionalitySetting in fields and hands the same setting back unchanged. No
 * device response is read, and ReturnResponse is not replaced, unlike in the calibration flows.
 */
using System.Collections.Concurrent;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Selretec.Constants;

namespace Selretec.Instrument.CS100P
{
    public class MeasureTargetProcessFlow
    {
        private UserIdentity userIdentity;

        private Target target;

        private TargetDataProperty targetDataProperty;

        private FunctionalitySetting myFunctionalitySetting = null;

        private ViewCommunicationStatus viewCommunicationStatus;
        

        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.userIdentity = functionalitySetting.User;
            this.myFunctionalitySetting = functionalitySetting;



            return functionalitySetting;
        }
    }
}
