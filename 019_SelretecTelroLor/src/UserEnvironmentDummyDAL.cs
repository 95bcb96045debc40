/*
 * Satisfies IUserEnvironmentDAL with no storage: Get always returns a new empty list, Insert
 * stamps a new row key on the object, and Update and Delete return their argument as given.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.DAL.Utilities;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    public class UserEnvironmentDummyDAL : IUserEnvironmentDAL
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

        public List<UserEnvironment> Get(UserEnvironment userEnvironment)
        {
            return new List<UserEnvironment>();
        }

        public UserEnvironment Insert(UserEnvironment userEnvironment)
        {
            // Replaces any existing Id; the environment is not kept, so a later Get still finds
            // nothing.
            userEnvironment.Id = CommonHelper.GetRowKey();
            return userEnvironment;
        }

        public UserEnvironment Update(UserEnvironment userEnvironment)
        {
            return userEnvironment;
        }

        public UserEnvironment Delete(UserEnvironment userEnvironment)
        {
            return userEnvironment;
        }
    }
}
