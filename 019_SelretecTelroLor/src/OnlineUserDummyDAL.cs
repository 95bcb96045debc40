/*
 * Satisfies IOnlineUserDAL with no storage: Get always returns a new empty list, and Insert,
 * Update and Delete return the same object they were given without changing it.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    public class OnlineUserDummyDAL : IOnlineUserDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// The filter is never read, so callers always get zero online users.
        /// </summary>
        public List<OnlineUser> Get(OnlineUser onlineUser)
        {
            return new List<OnlineUser>();
        }
        public OnlineUser Insert(OnlineUser user)
        {
            return user;
        }
        public OnlineUser Update(OnlineUser user)
        {
            return user;
        }
        public OnlineUser Delete(OnlineUser user)
        {
            return user;
        }
    }
}
