/*
 * Satisfies ITenantDetailsDAL without storage. Get fills the passed object with fixed tenant
 * values and returns it keyed by its own TenantId. Insert only supplies a missing TenantId, and
 * Update and Delete hand the argument back unchanged.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using Selretec.DAL.Utilities;

namespace Selretec.TelroLor
{
    public class TenantDetailsDummyDAL : ITenantDetailsDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// Writes into the caller's object rather than a copy, so the filter itself comes back as
        /// the single result.
        /// </summary>
        public Dictionary<string, TenantDetails> Get(TenantDetails tenantDetails)
        {
            tenantDetails.IsProductAdmin = true;
            tenantDetails.Status = true;
            tenantDetails.TenantCode = "SELRETEC";
            tenantDetails.TenantName = "SELRETEC";
            tenantDetails.TenantSysCode = "SELRETEC";

            Dictionary<string, TenantDetails> Result = new Dictionary<string, TenantDetails>();
            // TenantId is the key, so Dictionary.Add throws ArgumentNullException when it is null.
            Result.Add(tenantDetails.TenantId, tenantDetails);
            return Result;
        }
        public TenantDetails Insert(TenantDetails tenantDetails)
        {
            // A TenantId the caller already set is kept; only a null or empty one gets a new row
            // key.
            if (string.IsNullOrEmpty(tenantDetails.TenantId))
            {
                tenantDetails.TenantId = CommonHelper.GetRowKey();
            }
            return tenantDetails;
        }
        public TenantDetails Update(TenantDetails tenantDetails)
        {
            return tenantDetails;
        }
        public TenantDetails Delete(TenantDetails tenantDetails)
        {
            return tenantDetails;
        }
    }
}
