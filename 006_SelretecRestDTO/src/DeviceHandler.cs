/*
 * Device job message on /deviceHandler for POST and GET, naming the command, its data, the sender,
 * the target agent and the instrument; [Serializable] marks it for runtime serialization as well.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/deviceHandler", "POST,GET")]
    [System.Serializable]
    [Api("Use POST to create a new devicejob and PUT to update it")]
    public class DeviceHandler
    {
        #region Property
        public string Id { get; set; }

        public string TenantId { get; set; }

        public string DeviceCommand { get; set; }

        public string DeviceCommandData { get; set; }

        public string JobStatus { get; set; }

        public string FromUserID { get; set; }

        public string Priority { get; set; }

        public string InstrumentCode { get; set; }

        /// <summary>
        /// Both job dates are nullable, so a job not yet requested or completed carries null
        /// instead of DateTime.MinValue.
        /// </summary>
        public DateTime? RequestedDate { get; set; }

        public DateTime? RequestCompletedDate { get; set; }

        public string ToAgentID { get; set; }

        /// <summary>
        /// Result text kept as a single string, separate from the string map in
        /// DictAgentMeasureData.
        /// </summary>
        public string AgentMeasureData { get; set; }

        public string FailMessage { get; set; }

        public Dictionary<string, string> DictAgentMeasureData { get; set; }
        #endregion
    }
}
