/*
 * Satisfies ITargetDAL with no storage behind it: Get returns a new empty list for any filter, and
 * Insert, Update and Delete each hand back the Target they received, unchanged.
 */
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class TargetDummyDAL : ITargetDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
        public List<Target> Get(Target target)
        {
            List<Target> lstTargetProperty = new List<Target>();

            return lstTargetProperty;
        }

        public Target Insert(Target target)
        {
            return target;
        }

        public Target Update(Target target)
        {
            return target;
        }

        public Target Delete(Target target)
        {
            return target;
        }
    }
}
