/*
 * Online agent records are resolved through an IOnlineAgentDAL from ServiceLocator. Each method
 * configures the DAL's ConnectionString and Provider and returns the DAL call's result unchanged.
 * No method here sets any timestamp. Insert marks the record active before delegating, while
 * Update and Delete pass the record on as given.
 */
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    /// <summary>
    /// Service for online agent records. Unlike the other services, its reads also use the Selretec
    /// connection string rather than the storage connection string.
    /// </summary>
    public class OnlineAgentService : IDataAccessServiceContract.IOnlineAgentService
    {
        #region IOnlineAgentService Members

        public UserIdentity User { get; set; }

        public List<OnlineAgent> Get(OnlineAgent onlineagent)
        {
            // The explicit cast throws InvalidCastException if the located object does not
            // implement IOnlineAgentDAL.
            var iOnlineAgentDAL = (IOnlineAgentDAL)ServiceLocator.GetInstance(typeof(IOnlineAgentDAL));
            iOnlineAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOnlineAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iOnlineAgentDAL.Get(onlineagent);
            return results;
        }

        public OnlineAgent Insert(OnlineAgent onlineagent)
        {
            var iOnlineAgentDAL = (IOnlineAgentDAL)ServiceLocator.GetInstance(typeof(IOnlineAgentDAL));
            // Status is forced to true for every new online agent. It is set after the DAL is
            // resolved but before it is configured, so a null onlineagent fails only after the
            // lookup.
            onlineagent.Status = true;
            iOnlineAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOnlineAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iOnlineAgentDAL.Insert(onlineagent);
            return result;
        }

        public OnlineAgent Update(OnlineAgent onlineagent)
        {
            var iOnlineAgentDAL = (IOnlineAgentDAL)ServiceLocator.GetInstance(typeof(IOnlineAgentDAL));
            iOnlineAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOnlineAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Update keeps the caller's Status, so only inserts force the active flag.
            var result = iOnlineAgentDAL.Update(onlineagent);
            return result;
        }

        public OnlineAgent Delete(OnlineAgent onlineagent)
        {
            var iOnlineAgentDAL = (IOnlineAgentDAL)ServiceLocator.GetInstance(typeof(IOnlineAgentDAL));
            iOnlineAgentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOnlineAgentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iOnlineAgentDAL.Delete(onlineagent);
            return result;
        }

        #endregion
    }
}
