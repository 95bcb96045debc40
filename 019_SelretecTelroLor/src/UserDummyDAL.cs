using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.DAL.Utilities;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    /// <summary>
    /// User store with no backing data. Get always returns an empty list.
    /// </summary>
    public class UserDummyDAL : IUserDAL
    {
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
            return new List<User>();
        }
        public User Insert(User user)
        {                
               // Id is always overwritten with a fresh row key, even if one was already present.
               user.Id = CommonHelper.GetRowKey();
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
