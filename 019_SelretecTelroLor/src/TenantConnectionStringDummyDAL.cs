/*
 * Stands in for the tenant connection-string data layer by returning one fixed record from Get,
 * while Insert only assigns a key and Update and Delete return their argument unchanged. No state
 * is kept, so every Get call yields the same field values.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class TenantConnectionStringDummyDAL : ITenantConnectionStringDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<TenantConnectionString> Get(TenantConnectionString tenantConnectionString)
        {
            List<TenantConnectionString> lstTenantConnectionString = new List<TenantConnectionString>();
            // Overwrites the caller's argument field by field with fixed literals, so whatever
            // filter values it held in these fields are lost.
            tenantConnectionString.Id = "d52d8b2f-6969-4620-be65-4a849eb02530";
            tenantConnectionString.TenantId = "a55df39e-8c8f-4559-bb57-1b0635bacbe0";
            tenantConnectionString.ConnectionType = "Table";
            tenantConnectionString.ConnectionName = "TenantSetting";
            tenantConnectionString.ConnectionString = "";
            tenantConnectionString.ProviderName = "Dummy";
            tenantConnectionString.Status = true;
            // The single returned element is the argument itself, after it has been filled in.
            lstTenantConnectionString.Add(tenantConnectionString);
            return lstTenantConnectionString;
        }

        public TenantConnectionString Insert(TenantConnectionString tenantConnectionString)
        {
            // Any Id the caller set is replaced by one from CommonHelper.GetRowKey.
            tenantConnectionString.Id = CommonHelper.GetRowKey();
            return tenantConnectionString;
        }

        public TenantConnectionString Update(TenantConnectionString tenantConnectionString)
        {
            return tenantConnectionString;
        }

        public TenantConnectionString Delete(TenantConnectionString tenantConnectionString)
        {
            return tenantConnectionString;
        }
    }
}
