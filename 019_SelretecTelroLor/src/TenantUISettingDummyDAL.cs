/*
 * Satisfies ITenantUISettingDAL with no storage: Get builds and returns a new empty list whatever
 * the filter, and Insert, Update and Delete return their argument unchanged.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    public class TenantUISettingDummyDAL : ITenantUISettingDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// A new list is built on each call, so a caller may change the result without affecting
        /// later calls.
        /// </summary>
        public List<TenantUISettingMetaData> Get(TenantUISettingMetaData tenantUISettingMetaData)
        {
            List<TenantUISettingMetaData> Result = new List<TenantUISettingMetaData>();
            return Result;
        }
        public TenantUISettingMetaData Insert(TenantUISettingMetaData tenantUISettingMetaData)
        {
            return tenantUISettingMetaData;
        }
        public TenantUISettingMetaData Update(TenantUISettingMetaData tenantUISettingMetaData)
        {
            return tenantUISettingMetaData;
        }
        public TenantUISettingMetaData Delete(TenantUISettingMetaData tenantUISettingMetaData)
        {
            return tenantUISettingMetaData;
        }
    }
}
