/*
 * Satisfies ITenantSettingDAL without storage and serves one fixed setting. Get ignores what the
 * filter holds, overwrites its Id, Key, Value and Status with constants, and returns that same
 * object as a one-item list. Insert always gives the object a fresh row key, and Update and Delete
 * return their argument unchanged. Because Get writes into the caller's object, a filter that is
 * reused after a call no longer holds the values it was built with.
 */
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using Selretec.DAL.Utilities;

namespace Selretec.TelroLor
{
    public class TenantSettingDummyDAL : ITenantSettingDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<TenantSettingMetaData> Get(TenantSettingMetaData tenantSettingMetaData)
        {
            // The Id is fixed, so every Get reports the same setting identity no matter what was
            // inserted.
            tenantSettingMetaData.Id = "b37c1e35-2809-45dc-be5f-755b95430f2d";
            tenantSettingMetaData.Key = "GridListItem";
            // The value is a single JSON array of strings kept as one literal, so callers that
            // parse it get an array of strings, not objects.
            tenantSettingMetaData.Value = "[\"RowHeader\",\"IDS_LISTITEM_NAME\",\"IDS_LISTITEM_TARGETNO\",\"IDS_LISTITEM_GROUP\",\"IDS_PRO_TIME\",\"IDS_JUDGE_ICN\",\"csid_Lab_L\",\"csid_Lab_a\",\"csid_Lab_b\",\"csid_Lab_DL\",\"csid_Lab_Da\",\"csid_Lab_Db\",\"csid_Delta_E1976\",\"csid_Delta_CMC\",\"csid_Delta_E1994\",\"csid_Delta_E2000\",\"csid_Delta_EH\",\"csid_Delta_EDIN99\",\"csid_Delta_DIN6175_Ec\",\"csid_Delta_DIN6175_Ep\",\"csid_Reflectance_360nm\",\"csid_Reflectance_370nm\",\"csid_Reflectance_380nm\",\"csid_Reflectance_390nm\",\"csid_Reflectance_400nm\",\"csid_Reflectance_410nm\",\"csid_Reflectance_420nm\",\"csid_Reflectance_430nm\",\"csid_Reflectance_440nm\",\"csid_Reflectance_450nm\",\"csid_Reflectance_460nm\",\"csid_Reflectance_470nm\",\"csid_Reflectance_480nm\",\"csid_Reflectance_490nm\",\"csid_Reflectance_500nm\",\"csid_Reflectance_510nm\",\"csid_Reflectance_520nm\",\"csid_Reflectance_530nm\",\"csid_Reflectance_540nm\",\"csid_Reflectance_550nm\",\"csid_Reflectance_560nm\",\"csid_Reflectance_570nm\",\"csid_Reflectance_580nm\",\"csid_Reflectance_590nm\",\"csid_Reflectance_600nm\",\"csid_Reflectance_610nm\",\"csid_Reflectance_620nm\",\"csid_Reflectance_630nm\",\"csid_Reflectance_640nm\",\"csid_Reflectance_650nm\",\"csid_Reflectance_660nm\",\"csid_Reflectance_670nm\",\"csid_Reflectance_680nm\",\"csid_Reflectance_690nm\",\"csid_Reflectance_700nm\",\"csid_Reflectance_710nm\",\"csid_Reflectance_720nm\",\"csid_Reflectance_730nm\",\"csid_Reflectance_740nm\"]";
            tenantSettingMetaData.Status = true;
            List<TenantSettingMetaData> Result = new List<TenantSettingMetaData>();
            Result.Add(tenantSettingMetaData);
            return Result;
        }
        public TenantSettingMetaData Insert(TenantSettingMetaData tenantSettingMetaData)
        {
            // Overwrites any Id the caller set, unlike the tenant details insert, which keeps a
            // non-empty one.
            tenantSettingMetaData.Id = CommonHelper.GetRowKey();
            return tenantSettingMetaData;
        }
        public TenantSettingMetaData Update(TenantSettingMetaData tenantSettingMetaData)
        {
            return tenantSettingMetaData;
        }
        public TenantSettingMetaData Delete(TenantSettingMetaData tenantSettingMetaData)
        {
            return tenantSettingMetaData;
        }
    }
}
