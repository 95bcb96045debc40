/*
 * Serializable flat result of a device job. It repeats DeviceJob's identity, status and timing
 * fields but returns results in an untyped OutputValue map.
 */
using System;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Serializable]
    public class DeviceJobResponse
    {
        /// <summary>
        /// Seeds OutputValue with an empty map so results can be added without a null check.
        /// </summary>
        public DeviceJobResponse()
        {
            if(OutputValue == null) OutputValue = new Dictionary<string, object>();
        }

        public string Id { get; set; }
        public string TenantId { get; set; }
        public string FunctionalityName { get; set; }
        public string JobStatus { get; set; }
        public string FromUserID { get; set; }
        public string InstrumentCode { get; set; }
        public DateTime? RequestedDate { get; set; }
        public DateTime? RequestCompletedDate { get; set; }
        public string ToAgentId { get; set; }        
        public string DeviceResponse { get; set; }
        public string FailMessage { get; set; }
        public Dictionary<string, object> OutputValue { get; set; }
    }
}
