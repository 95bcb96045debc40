/*
 * Shapes for remote measurement and communication state. RemoteCommand is a Serializable
 * ServiceStack request on /RemoteCommand for PUT and POST only. RemoteStatus,
 * ViewCommunicationStatus and StartUpResponse are Serializable carriers with no route of their
 * own. Every field on the three carriers is a string, apart from the start-up output map.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [global::System.Serializable, Route("/RemoteCommand", "PUT,POST")]
    [ServiceStack.ServiceHost.Api("GET or Post a Communication command.")]
    public class RemoteCommand : IReturn<RemoteCommand>
    {
        public string Command { get; set; }
        public string DeviceResponse { get; set; }
        public string ErrorMessage { get; set; }
        public string FromConnectionName { get; set; }
        public string InstrumentCode { get; set; }
        /// <summary>
        /// Two plain bools, both false unless the sender sets them.
        /// </summary>
        public bool IsRemoteAvailableForDevice { get; set; }
        public bool IsRemoteEnable { get; set; }
        public string RemoteMeasStatus { get; set; }
    }

    [Serializable]
    public class RemoteStatus
    {
        public string DeviceResponse { get; set; }
    }

    [Serializable]
    public class ViewCommunicationStatus : IReturn<ViewCommunicationStatus>
    {
        public string CommunicationErrorCode { get; set; }
        public string CurrentCommunicationState { get; set; }
        public string InstrumentErrorCode { get; set; }
        public string CurrentInstrumentStatus { get; set; }
        public string InstrumentState { get; set; }
        public string CalibrationState { get; set; }
    }
    [Serializable]
    public class StartUpResponse : IReturn<StartUpResponse>
    {
        /// <summary>
        /// Seeds OutputValue with an empty map so start-up values can be added without a null
        /// check. A later assignment replaces it.
        /// </summary>
        public StartUpResponse()
        {
            if (OutputValue == null) OutputValue = new Dictionary<string, object>();
        }

        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string InstrumentCode { get; set; }
        public Dictionary<string, object> OutputValue { get; set; }
    }
}
