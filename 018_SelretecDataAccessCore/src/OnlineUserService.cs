/*
 * Passes online user queries and changes through to the data access layer and returns its result
 * unchanged. Each of the four operations repeats the same three steps: resolve an IOnlineUserDAL
 * from ServiceLocator, set its connection string and provider from the Selretec settings in
 * Helper, then make the single DAL call. No state is shared between calls, so they need no
 * particular order.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
    /// <summary>
    /// Thin service over the online user DAL. Each call resolves a new DAL instance and binds it to
    /// the Selretec connection and provider before use.
    /// </summary>
    public class OnlineUserService : IOnlineUserService
    {
        /// <summary>
        /// Settable identity required by the service contract; none of the methods here read it.
        /// </summary>
        public UserIdentity User { get; set; }

        public List<OnlineUser> Get(OnlineUser onlineUser)
        {
            IOnlineUserDAL onlineUserDAL = (IOnlineUserDAL)ServiceLocator.GetInstance(typeof(IOnlineUserDAL));
            onlineUserDAL.ConnectionString = Helper.GetSelretecConnectionString();
            onlineUserDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // The filter object goes to the DAL as given, with no checks or defaults added here.
            var lstOnlineUser = onlineUserDAL.Get(onlineUser);
            return lstOnlineUser;
        }

        public OnlineUser Insert(OnlineUser onlineUser)
        {
            IOnlineUserDAL onlineUserDAL = (IOnlineUserDAL)ServiceLocator.GetInstance(typeof(IOnlineUserDAL));
            onlineUserDAL.ConnectionString = Helper.GetSelretecConnectionString();
            onlineUserDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Returns whatever object the DAL hands back, which need not be the instance passed
            // in.
            var onlineUserObj = onlineUserDAL.Insert(onlineUser);
            return onlineUserObj;
        }

        public OnlineUser Update(OnlineUser onlineUser)
        {
            IOnlineUserDAL onlineUserDAL = (IOnlineUserDAL)ServiceLocator.GetInstance(typeof(IOnlineUserDAL));
            onlineUserDAL.ConnectionString = Helper.GetSelretecConnectionString();
            onlineUserDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var onlineUserObj = onlineUserDAL.Update(onlineUser);
            return onlineUserObj;
        }

        public OnlineUser Delete(OnlineUser onlineUser)
        {
            IOnlineUserDAL onlineUserDAL = (IOnlineUserDAL)ServiceLocator.GetInstance(typeof(IOnlineUserDAL));
            onlineUserDAL.ConnectionString = Helper.GetSelretecConnectionString();
            onlineUserDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var onlineUserObj = onlineUserDAL.Delete(onlineUser);
            return onlineUserObj;
        }
    }
}
