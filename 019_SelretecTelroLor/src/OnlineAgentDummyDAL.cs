using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    /// <summary>
    /// Online agent store with no backing data, like the online user store: Get always returns an
    /// empty list, and writes return the same object unchanged.
    /// </summary>
    public class OnlineAgentDummyDAL : IOnlineAgentDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<OnlineAgent> Get(OnlineAgent onlineAgent)
        {
            return new List<OnlineAgent>();
        }
        public OnlineAgent Insert(OnlineAgent onlineAgent)
        {
            return onlineAgent;
        }
        public OnlineAgent Update(OnlineAgent onlineAgent)
        {
            return onlineAgent;
        }
        public OnlineAgent Delete(OnlineAgent onlineAgent)
        {
            return onlineAgent;
        }
    }
}
