/*
 * Declares two color calculations that take a user and input settings and write their results into
 * a device job response passed by ref.
 */
using System.Collections.Generic;
using Selretec.ContextServices;
using Selretec.Rest.DTO;
using Selretec.DataAccessProxy;
using System.Xml.Serialization;
using Selretec.Utilities;
using Selretec.InstrumentProxy;
using ServiceStack;
using Selretec.RuleEngineProxy;
using Selretec.Constants;

namespace Selretec.BusinessWorkflow
{
    interface ICalculateService
    {
        /// <summary>
        /// The input flag is optional and is false unless the caller gives it.
        /// </summary>
        void CalculateAllColorFromXYZ(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse, bool input = false);
        void CalculateColorFromSampleAndTargetXYZ(UserIdentity userIdentity, Dictionary<string, object> inputSettings, ref DeviceJobResponse deviceJobResponse);
    }
}
