/*
 * Agent records are looked up, created, changed and removed by passing each call to an IAgentDAL
 * obtained from ServiceLocator. Every method does the same three steps: resolve the DAL, set its
 * ConnectionString and Provider, then call the matching DAL operation and return its result
 * unchanged. The dialect comes from Helper.GetSelretecProvider in all four methods, whichever
 * connection string is chosen.
 */
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;


namespace Selretec.DataAccessCore
{
    public class AgentService : IDataAccessServiceContract.IAgentService
    {
        #region IAgentService Members

        public UserIdentity User { get; set; }


        /// <summary>
        /// Reads use the storage connection string, while writes use the Selretec connection
        /// string.
        /// </summary>
        public List<Agent> Get(Agent agent)
        {
            // The explicit cast throws InvalidCastException if the located object does not
            // implement IAgentDAL.
            var iAgentDAL = (IAgentDAL)ServiceLocator.GetInstance(typeof(IAgentDAL));
            iAgentDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The dialect follows the Selretec provider setting even though this read uses the
            // storage connection string.
            iAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iAgentDAL.Get(agent);
            return results;
        }

        public Agent Insert(Agent agent)
        {
            // Every new agent is stored as active, whatever Status the caller sent. This runs
            // before the DAL lookup, so a null agent fails here with NullReferenceException.
            agent.Status = true;
            var iAgentDAL = (IAgentDAL)ServiceLocator.GetInstance(typeof(IAgentDAL));
            iAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iAgentDAL.Insert(agent);
            return result;
        }

        public Agent Update(Agent agent)
        {
            var iAgentDAL = (IAgentDAL)ServiceLocator.GetInstance(typeof(IAgentDAL));
            iAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iAgentDAL.Update(agent);
            return result;
        }

        public Agent Delete(Agent agent)
        {
            var iAgentDAL = (IAgentDAL)ServiceLocator.GetInstance(typeof(IAgentDAL));
            iAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iAgentDAL.Delete(agent);
            return result;
        }
        #endregion
    }
}
