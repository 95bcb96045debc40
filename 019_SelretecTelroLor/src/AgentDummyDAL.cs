using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    /// <summary>
    /// Agent store with no backing data, like the user store: Get always returns an empty list.
    /// </summary>
    public class AgentDummyDAL : IAgentDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<Agent> Get(Agent agent)
        {
            return new List<Agent>();
        }
        public Agent Insert(Agent agent)
        {
            agent.Id = CommonHelper.GetRowKey();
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
