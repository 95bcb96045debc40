using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.DAL.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.TelroLor
{
    /// <summary>
    /// User store kept in memory for the life of the process: Get returns the inserted users that
    /// match every non-empty Id, TenantId and UserName of the filter.
    /// </summary>
    public class UserDummyDAL : IUserDAL
    {
        private static readonly List<User> lstUser = new List<User>();

        public string ConnectionString
        {
            get;
            set;
        }

        public ServiceStack.OrmLite.IOrmLiteDialectProvider Provider
        {
            get;
            set;
        }       

        public List<User> Get(User user)
        {
            lock (lstUser)
                return lstUser.Where(lst => (string.IsNullOrEmpty(user.Id) || lst.Id == user.Id)
                    && (string.IsNullOrEmpty(user.TenantId) || lst.TenantId == user.TenantId)
                    && (string.IsNullOrEmpty(user.UserName) || lst.UserName == user.UserName)).ToList();
        }
        public User Insert(User user)
        {                
               // Id is always overwritten with a fresh row key, even if one was already present.
               user.Id = CommonHelper.GetRowKey();
            lock (lstUser)
                lstUser.Add(user);
            return user;
        }
        public User Update(User user)
        {
            return user;
        }
        public User Delete(User user)
        {
           return user;
        }
    }
}
