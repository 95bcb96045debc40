using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.TelroLor
{
    /// <summary>
    /// Tier version store kept in memory for the life of the process: Get returns the inserted
    /// versions that match every non-empty Id, TenantId, TierCode, VersionId and Status of the
    /// filter, so code that expects at least one version must handle none.
    /// </summary>
    public class TenantTierVersionDummyDAL : ITenantTierVersionDAL
    {
        private static readonly List<TenantTierVersion> lstTenantTierVersion = new List<TenantTierVersion>();

        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<TenantTierVersion> Get(TenantTierVersion tenantTierVersion)
        {
            var filter = tenantTierVersion;
            lock (lstTenantTierVersion)
                return lstTenantTierVersion.Where(lst => (string.IsNullOrEmpty(filter.Id) || lst.Id == filter.Id)
                    && (string.IsNullOrEmpty(filter.TenantId) || lst.TenantId == filter.TenantId)
                    && (string.IsNullOrEmpty(filter.TierCode) || lst.TierCode == filter.TierCode)
                    && (string.IsNullOrEmpty(filter.VersionId) || lst.VersionId == filter.VersionId)
                    && (filter.Status == null || lst.Status == filter.Status)).ToList();
        }
        public TenantTierVersion Insert(TenantTierVersion tenantTierVersion)
        {
            if (string.IsNullOrEmpty(tenantTierVersion.Id))
                tenantTierVersion.Id = Selretec.DAL.Utilities.CommonHelper.GetRowKey();
            lock (lstTenantTierVersion)
                lstTenantTierVersion.Add(tenantTierVersion);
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
