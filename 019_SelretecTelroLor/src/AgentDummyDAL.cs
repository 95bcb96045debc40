using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.TelroLor
{
    /// <summary>
    /// Agent store kept in memory for the life of the process, like the user store: Get returns the
    /// inserted agents that match every non-empty Id, TenantId and AgentName of the filter.
    /// </summary>
    public class AgentDummyDAL : IAgentDAL
    {
        private static readonly List<Agent> lstAgent = new List<Agent>();

        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<Agent> Get(Agent agent)
        {
            lock (lstAgent)
                return lstAgent.Where(lst => (string.IsNullOrEmpty(agent.Id) || lst.Id == agent.Id)
                    && (string.IsNullOrEmpty(agent.TenantId) || lst.TenantId == agent.TenantId)
                    && (string.IsNullOrEmpty(agent.AgentName) || lst.AgentName == agent.AgentName)).ToList();
        }
        public Agent Insert(Agent agent)
        {
            agent.Id = CommonHelper.GetRowKey();
            lock (lstAgent)
                lstAgent.Add(agent);
            return agent;
        }
        public Agent Update(Agent agent)
        {
            return agent;
        }
        public Agent Delete(Agent agent)
        {
            return agent;
        }
    }
}
