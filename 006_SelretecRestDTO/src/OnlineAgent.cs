/*
 * Represents a connected agent. The class implements IOnlineAgent and declares typed returns of a
 * single agent, a list of agents, or nothing.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// One route fetches an agent by Id and another fetches all agents for a TenantId. Both values
    /// are taken from the path.
    /// </summary>
    [Route("/onlineagent", "GET, POST, PUT, DELETE")]
    [Route("/onlineagent/{Id}", "GET")]
    [Api("To get the online connected agent data ")]
    [Route("/onlineagentTenant/{TenantId}", "GET")]
    public class OnlineAgent : IOnlineAgent, IReturn<IOnlineAgent>, IReturn<List<IOnlineAgent>>, IReturnVoid
    {
        public String TenantId { get; set; }
        public String Id { get; set; }
        public String AgentName { get; set; }
        /// <summary>
        /// A plain Boolean, so it reads false when a request omits it.
        /// </summary>
        public Boolean Status { get; set; }

    }
}
