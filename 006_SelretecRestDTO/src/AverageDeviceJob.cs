/*
 * Describes one averaged device job: a job record with running interval and average counters.
 * ServiceStack exposes it on four routes, and typed clients get the same type back.
 */
using ServiceStack.ServiceHost;
using System;

namespace Selretec.Rest.DTO
{
    [global::System.Serializable]
    [Route("/AverageDeviceJob", "GET,POST,PUT,DELETE")]
    [Route("/AverageDeviceJob/{TenantId}", "GET")]
    [Route("/AverageDeviceJobId/{Id}", "GET")]
    [Route("/AverageDeviceJob/{TenantId}/{Id}", "GET")]

    [ServiceStack.ServiceHost.Api("GET or DELETE a single deviceJob by Id. Use POST to create a new devicejob and PUT to update it")]
    public class AverageDeviceJob : IReturn<AverageDeviceJob>
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string FromUserId { get; set; }
        public string DeviceJobId { get; set; }
        /// <summary>
        /// Plain ints default to 0, so a new record starts with nothing counted.
        /// </summary>
        public int CurrentIntervalCount { get; set; }
        public int CurrentAverageCount { get; set; }
        public string JobStatus { get; set; }
        public Nullable<DateTime> RequestedDate { get; set; }
        public Nullable<DateTime> RequestCompletedDate { get; set; }
        public string DeviceResponse { get; set; }
        public string FailMessage { get; set; }
    
    }
}
