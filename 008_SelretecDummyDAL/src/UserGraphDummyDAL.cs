/*
 * Satisfies IUserGraphDAL without keeping anything: Get returns a new empty list whatever the
 * input, and Insert, Update and Delete return the UserGraph they were passed, with no id or
 * timestamp set.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class UserGraphDummyDAL : IUserGraphDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<UserGraph> Get(UserGraph userGraph)
        {
            return new List<UserGraph>();
        }

        public UserGraph Insert(UserGraph userGraph)
        {
            return userGraph;
        }

        public UserGraph Update(UserGraph userGraph)
        {
            return userGraph;
        }

        public UserGraph Delete(UserGraph userGraph)
        {
            return userGraph;
        }
    }
}
