/*
 * Each of the four static methods resolves IOnlineUserService from the ServiceLocator and assigns
 * the given identity to its User property. It then returns the result of the service's Get,
 * Insert, Update or Delete without change.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class OnlineUserDALProxy
    {
        /// <summary>
        /// Because user defaults to null, Get can be called with only the DTO. User is then
        /// explicitly overwritten with null rather than left at any value the resolved instance
        /// already held.
        /// </summary>
        public static List<OnlineUser> Get(OnlineUser onlineUser, UserIdentity user = null)
        {
            IOnlineUserService service = (IOnlineUserService)ServiceLocator.GetInstance(typeof(IOnlineUserService));
            service.User = user;
            return service.Get(onlineUser);
        }

        public static OnlineUser Insert(OnlineUser onlineUser, UserIdentity user = null)
        {
            IOnlineUserService service = (IOnlineUserService)ServiceLocator.GetInstance(typeof(IOnlineUserService));
            service.User = user;
            return service.Insert(onlineUser);
        }

        public static OnlineUser Update(OnlineUser onlineUser, UserIdentity user = null)
        {
            IOnlineUserService service = (IOnlineUserService)ServiceLocator.GetInstance(typeof(IOnlineUserService));
            service.User = user;
            return service.Update(onlineUser);
        }

        public static OnlineUser Delete(OnlineUser onlineUser, UserIdentity user = null)
        {
            IOnlineUserService service = (IOnlineUserService)ServiceLocator.GetInstance(typeof(IOnlineUserService));
            service.User = user;
            return service.Delete(onlineUser);
        }
    }
}
