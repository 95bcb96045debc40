/*
 * Assembles one TenantSetting from the key/value rows stored for a tenant. Get copies TenantId,
 * VersionId and Status into a TenantSettingMetaData filter and fetches matching rows through a
 * directly constructed TenantSettingMetaDataService. It folds those rows into a dictionary keyed
 * by row Key, turning bracketed values into object arrays. VersioningLock is a separate
 * IDisposable whose Dispose only suppresses finalization.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest;
using Selretec.Utilities;
using SimpleInjector;
using System;
using System.Collections.Generic;
using SM =  ServiceStack.Common;
using ServiceStack.OrmLite;
using System.Transactions;
using Selretec.Rest.DTO;
namespace Selretec.DataAccessCore
{
    public class TenantSettingService : ITenantSettingService
    {
        public UserIdentity User { get; set; }
        public TenantSetting Get(TenantSetting tenantSetting)
        {
            // Stays null when the metadata service returns null, so the caller then gets null
            // rather than an empty setting.
            TenantSetting tenantConfiguration = null;

            TenantSettingMetaDataService tenantConfigurationDataService = new TenantSettingMetaDataService();

            TenantSettingMetaData tenantConfigurationDataModel = new TenantSettingMetaData();
            tenantConfigurationDataModel.TenantId = tenantSetting.TenantId;
            tenantConfigurationDataModel.VersionId = tenantSetting.VersionId;
            tenantConfigurationDataModel.Status = tenantSetting.Status;

            List<TenantSettingMetaData> tenantConfigList = tenantConfigurationDataService.Get(tenantConfigurationDataModel);

            // An empty list still yields a TenantSetting with an empty dictionary, and its
            // TenantId and VersionId are never filled from a row.
            if (tenantConfigList != null)
            {
                string value = string.Empty;
                tenantConfiguration = new TenantSetting();
                tenantConfiguration.NameValueCollection = new Dictionary<string, object>();

                foreach (var eachRow in tenantConfigList)
                {
                    // These are reassigned for every row, so the result carries the values of the
                    // last row read.
                    tenantConfiguration.TenantId = eachRow.TenantId;
                    tenantConfiguration.VersionId = eachRow.VersionId;

                    // When rows share a key, the first is kept and later ones are skipped; a null
                    // Key makes ContainsKey throw.
                    if (!tenantConfiguration.NameValueCollection.ContainsKey(eachRow.Key))
                    {
                        value = eachRow.Value.ToString();
                        
                        // A value such as ["x",2] starts with '[' and ends with ']', so Json.NET
                        // parses it into a two-element object[]. Bracketed text that is not valid
                        // JSON makes DeserializeObject throw.
                        if (value.StartsWith("[") && value.EndsWith("]"))
                        {
                            var values = Newtonsoft.Json.JsonConvert.DeserializeObject<object[]>(eachRow.Value.ToString());                            
                            tenantConfiguration.NameValueCollection.Add(eachRow.Key, values);
                        }
                        else
                        {
                            tenantConfiguration.NameValueCollection.Add(eachRow.Key, eachRow.Value);
                        }
                    }
                }
            }
            return tenantConfiguration;
        }
    }
    internal sealed class VersioningLock : IDisposable
    {
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
