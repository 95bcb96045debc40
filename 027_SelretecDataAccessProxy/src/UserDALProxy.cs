/*
 * Passes User records to IUserService from the ServiceLocator for get, insert, update and delete.
 * The caller's identity goes into the service's User property before each operation, and the
 * service's result is returned as is.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;


namespace Selretec.DataAccessProxy
{
    public class UserDALProxy
    {
        public static List<User> Get(User selretecUser, UserIdentity useridentity = null)
        {
            IUserService service = (IUserService)ServiceLocator.GetInstance(typeof(IUserService));
            service.User = useridentity;
            return service.Get(selretecUser);
        }

        public static User Insert(User selretecUser, UserIdentity useridentity = null)
        {
            IUserService service = (IUserService)ServiceLocator.GetInstance(typeof(IUserService));
            service.User = useridentity;

            return service.Insert(selretecUser);
        }

        public static User Update(User selretecUser, UserIdentity useridentity = null)
        {
            IUserService service = (IUserService)ServiceLocator.GetInstance(typeof(IUserService));
            service.User = useridentity;

            return service.Update(selretecUser);
        }

        /// <summary>
        /// Delete is the one method in this class whose identity has no default, so a delete call
        /// must name it. Get, Insert and Update can omit it, which sets User to null.
        /// </summary>
        public static User Delete(User selretecUser, UserIdentity useridentity)
        {
            IUserService service = (IUserService)ServiceLocator.GetInstance(typeof(IUserService));
            service.User = useridentity;
            return service.Delete(selretecUser);
        }
    }
}
