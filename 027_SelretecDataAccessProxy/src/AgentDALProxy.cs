/*
 * Forwards Agent reads and writes to whichever IAgentService implementation ServiceLocator
 * resolves. Each method does the same three steps: resolve a service instance, give it the
 * caller's UserIdentity, then return the service's own result unchanged. Nothing is kept between
 * calls. Here the user argument is optional and defaults to null, which is passed straight
 * through.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// A static-only facade that holds no fields. Every method goes through
    /// ServiceLocator.GetInstance, so the first call in a process may trigger loading of the data
    /// access assembly.
    /// </summary>
    public class AgentDALProxy
    {
        #region Agent

        /// <summary>
        /// Gets the agent details
        /// </summary>
        /// <param name="agent">Agent</param>
        /// <returns>agents</returns>
        public static List<Agent> Get(Agent agent, UserIdentity user = null)
        {
            IAgentService agentService = (IAgentService)ServiceLocator.GetInstance(typeof(IAgentService));
            // The identity is set on this instance before the operation runs, and a null user is
            // assigned as is.
            agentService.User = user;
            return agentService.Get(agent);
        }

        /// <summary>
        /// Adds the agent
        /// </summary>
        /// <param name="agent">Agent</param>
        /// <returns>Added Agent</returns>
        public static Agent Insert(Agent agent, UserIdentity user = null)
        {
            IAgentService agentService = (IAgentService)ServiceLocator.GetInstance(typeof(IAgentService));
            agentService.User = user;
            // Insert, Update and Delete return whatever the service returns rather than the
            // argument that was passed in.
            return agentService.Insert(agent);
        }

        /// <summary>
        /// Updates the agent
        /// </summary>
        /// <param name="agent">Agent</param>
        /// <returns>Updated Agent</returns>
        public static Agent Update(Agent agent, UserIdentity user = null)
        {
            IAgentService agentService = (IAgentService)ServiceLocator.GetInstance(typeof(IAgentService));
            agentService.User = user;
            return agentService.Update(agent);
        }

        /// <summary>
        /// Deletes the agent
        /// </summary>
        /// <param name="agent">Agent</param>
        /// <returns>Update Agent</returns>
        public static Agent Delete(Agent agent, UserIdentity user = null)
        {
            IAgentService agentService = (IAgentService)ServiceLocator.GetInstance(typeof(IAgentService));
            agentService.User = user;
            return agentService.Delete(agent);
        }

        #endregion
    }
}
