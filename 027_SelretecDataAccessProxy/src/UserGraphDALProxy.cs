/*
 * Passes user-graph get, insert, update and delete through to an IUserGraphService resolved by
 * ServiceLocator. Each method resolves the service, sets its User to the supplied identity, calls
 * the matching operation with the UserGraph and returns the result untouched.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class UserGraphDALProxy
    {
        public static List<UserGraph> Get(UserGraph userGraph, UserIdentity user)
        {
            IUserGraphService userGraphService = (IUserGraphService)ServiceLocator.GetInstance(typeof(IUserGraphService));
            // The identity must be assigned first, because the service call below is given only
            // the UserGraph.
            userGraphService.User = user;
            return userGraphService.Get(userGraph);
        }

        public static UserGraph Insert(UserGraph userGraph, UserIdentity user)
        {
            IUserGraphService userGraphService = (IUserGraphService)ServiceLocator.GetInstance(typeof(IUserGraphService));
            userGraphService.User = user;
            return userGraphService.Insert(userGraph);
        }

        public static UserGraph Update(UserGraph userGraph, UserIdentity user)
        {
            IUserGraphService userGraphService = (IUserGraphService)ServiceLocator.GetInstance(typeof(IUserGraphService));
            userGraphService.User = user;
            return userGraphService.Update(userGraph);
        }

        public static UserGraph Delete(UserGraph userGraph, UserIdentity user)
        {
            // A failed lookup or cast throws here, so the delete call never runs.
            IUserGraphService userGraphService = (IUserGraphService)ServiceLocator.GetInstance(typeof(IUserGraphService));
            userGraphService.User = user;
            return userGraphService.Delete(userGraph);
        }
    }
}
