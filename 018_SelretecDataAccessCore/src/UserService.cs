/*
 * Forwards user lookups and changes to an IUserDAL bound to the Selretec connection string and
 * provider. The DAL is resolved once per call and its result is returned unchanged.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Required by the service contract; unused by the methods here.
        /// </summary>
        public UserIdentity User
        {
            get; set;
        }
        public List<User> Get(User user)
        {
            // A new DAL instance is resolved on every call. It must get the Selretec connection
            // string and provider before Get, or it has nothing to query.
            IUserDAL userDAL = (IUserDAL)ServiceLocator.GetInstance(typeof(IUserDAL));
            userDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var lstUser = userDAL.Get(user);
            return lstUser;
        }

        /// <summary>
        /// Insert, Update and Delete repeat the setup described in Get before their one DAL call,
        /// so any change to how the DAL is configured has to be made in all four methods.
        /// </summary>
        public User Insert(User user)
        {
            IUserDAL userDAL = (IUserDAL)ServiceLocator.GetInstance(typeof(IUserDAL));
            userDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // The returned user comes from the DAL and may be a different object from the
            // argument.
            var userObj = userDAL.Insert(user);
            return userObj;
        }

        public User Update(User user)
        {
            IUserDAL userDAL = (IUserDAL)ServiceLocator.GetInstance(typeof(IUserDAL));
            userDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var userObj = userDAL.Update(user);
            return userObj;
        }

        public User Delete(User user)
        {
            IUserDAL userDAL = (IUserDAL)ServiceLocator.GetInstance(typeof(IUserDAL));
            userDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var userObj = userDAL.Delete(user);
            return userObj;
        }
    }
}
