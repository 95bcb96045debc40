using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    /// <summary>
    /// Tier version store with no backing data. Get always returns an empty list, so code that
    /// expects at least one version must handle none.
    /// </summary>
    public class TenantTierVersionDummyDAL : ITenantTierVersionDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<TenantTierVersion> Get(TenantTierVersion tenantTierVersion)
        {
            return new List<TenantTierVersion>();
        }
        public TenantTierVersion Insert(TenantTierVersion tenantTierVersion)
        {
            return tenantTierVersion;
        }
        public TenantTierVersion Update(TenantTierVersion tenantTierVersion)
        {
            return tenantTierVersion;
        }
        public TenantTierVersion Delete(TenantTierVersion tenantTierVersion)
        {
            return tenantTierVersion;
        }
    }
}
