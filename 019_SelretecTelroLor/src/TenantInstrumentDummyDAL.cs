/*
 * Satisfies ITenantInstrumentDAL with no storage: Get always returns a new empty list whatever the
 * filter, and Insert, Update and Delete return their argument as given, so nothing inserted is
 * ever found again.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.TelroLor
{
    public class TenantInstrumentDummyDAL : ITenantInstrumentDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<TenantInstrument> Get(TenantInstrument tenantInstrument)
        {
            return new List<TenantInstrument>();
        }
        /// <summary>
        /// No Id is assigned here, unlike the tenant setting insert.
        /// </summary>
        public TenantInstrument Insert(TenantInstrument tenantInstrument)
        {
            return tenantInstrument;
        }
        public TenantInstrument Update(TenantInstrument tenantInstrument)
        {
            return tenantInstrument;
        }
        public TenantInstrument Delete(TenantInstrument tenantInstrument)
        {
            return tenantInstrument;
        }
    }
}
