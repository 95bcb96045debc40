/*
 * Request and response shapes for agent records. Agent is the ServiceStack request for /agent, and
 * AgentsResponse wraps a list of agents.
 */
using Selretec.Rest.Interface;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/agent", "GET,POST,PUT,DELETE")]
    [Route("/agent/{TenantId}", "GET")]
    [Api("To get the registered agent data")]
    public class Agent : IAgent, IReturn<Agent>, IReturn<List<Agent>>
    {
        public string TenantId { get; set; }
        public string Id { get; set; }
        public string AgentName { get; set; }
        public string Password { get; set; }
        public bool Status { get; set; }
        public bool IsOnline { get; set; }
    }

    public class AgentsResponse
    {
        /// <summary>
        /// Nothing sets this list here, so it is null until assigned.
        /// </summary>
        public List<Agent> Agents { get; set; }
    }
}
