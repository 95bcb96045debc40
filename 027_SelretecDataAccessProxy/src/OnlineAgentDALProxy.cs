/*
 * Forwards CRUD calls for OnlineAgent to the IOnlineAgentService resolved from the ServiceLocator.
 * It sets the service's User before each operation and returns the service's result as is. The
 * user parameter is optional on every method, so a caller that omits it assigns null to User.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class OnlineAgentDALProxy
    {
        public static List<OnlineAgent> Get(OnlineAgent onlineAgent, UserIdentity user = null)
        {
            // The service is resolved inside each call, and User is assigned on that instance
            // before Get, so the identity is in place when the query is issued.
            IOnlineAgentService service = (IOnlineAgentService)ServiceLocator.GetInstance(typeof(IOnlineAgentService));
            service.User = user;
            return service.Get(onlineAgent);
        }

        public static OnlineAgent Insert(OnlineAgent onlineAgent, UserIdentity user = null)
        {
            IOnlineAgentService service = (IOnlineAgentService)ServiceLocator.GetInstance(typeof(IOnlineAgentService));
            service.User = user;
            return service.Insert(onlineAgent);
        }

        public static OnlineAgent Update(OnlineAgent onlineAgent, UserIdentity user = null)
        {
            IOnlineAgentService service = (IOnlineAgentService)ServiceLocator.GetInstance(typeof(IOnlineAgentService));
            service.User = user;
            return service.Update(onlineAgent);
        }

        public static OnlineAgent Delete(OnlineAgent onlineAgent, UserIdentity user = null)
        {
            IOnlineAgentService service = (IOnlineAgentService)ServiceLocator.GetInstance(typeof(IOnlineAgentService));
            service.User = user;
            return service.Delete(onlineAgent);
        }
    }
}
