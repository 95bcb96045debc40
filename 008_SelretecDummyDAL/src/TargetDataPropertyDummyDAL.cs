/*
 * Stands in for ITargetDataPropertyDAL without storage: Get returns a new empty list, Update and
 * Delete return their argument unchanged, and Insert only fills in an id.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class TargetDataPropertyDummyDAL : ITargetDataPropertyDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
        public List<TargetDataProperty> Get(TargetDataProperty targetDataProperty)
        {
            List<TargetDataProperty> lstTargetDataProperty = new List<TargetDataProperty>();

            return lstTargetDataProperty;
        }

        public TargetDataProperty Insert(TargetDataProperty targetDataProperty)
        {

            // An empty id gets a fresh row key and a given one is kept. The record is not stored,
            // so Get never returns it.
            if (string.IsNullOrEmpty(targetDataProperty.TargetDataPropertyId))
            {
                targetDataProperty.TargetDataPropertyId = CommonHelper.GetRowKey();
            }
            
            return targetDataProperty;
        }

        public TargetDataProperty Update(TargetDataProperty targetDataProperty)
        {
            return targetDataProperty;
        }

        public TargetDataProperty Delete(TargetDataProperty targetDataProperty)
        {
            return targetDataProperty;
        }
    }
}
