/*
 * Reply wrapper holding a list of IOnlineAgent interface instances.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    public class OnlineAgentResponse
    {
        public List<IOnlineAgent> OnlineAgents { get; set; }
    }
}
