/*
 * Delegates list retrieval, insert, update and delete of TenantSettingMetaData to the
 * ITenantSettingMetaDataService obtained from the ServiceLocator. Each call resolves the service,
 * writes the supplied identity into its User property, and then calls the matching service method.
 * Whatever that method returns, or throws, goes straight back to the caller.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantSettingMetaDataDALProxy
    {
        /// <summary>
        /// No method in this class gives user a default value, unlike several other proxies in this
        /// namespace, so every call site must supply an identity explicitly, even if it is null.
        /// </summary>
        public static List<TenantSettingMetaData> Get(TenantSettingMetaData tenantSettingMetaData, UserIdentity user)
        {
            ITenantSettingMetaDataService service = (ITenantSettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantSettingMetaDataService));
            service.User = user;
            return service.Get(tenantSettingMetaData);
        }

        public static TenantSettingMetaData Insert(TenantSettingMetaData tenantSettingMetaData, UserIdentity user)
        {
            ITenantSettingMetaDataService service = (ITenantSettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantSettingMetaDataService));
            service.User = user;
            // Returns the TenantSettingMetaData produced by the service's Insert, which may differ
            // from the object passed in.
            return service.Insert(tenantSettingMetaData);
        }

        public static TenantSettingMetaData Update(TenantSettingMetaData tenantSettingMetaData, UserIdentity user)
        {
            ITenantSettingMetaDataService service = (ITenantSettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantSettingMetaDataService));
            service.User = user;
            return service.Update(tenantSettingMetaData);
        }

        public static TenantSettingMetaData Delete(TenantSettingMetaData tenantSettingMetaData, UserIdentity user)
        {
            ITenantSettingMetaDataService service = (ITenantSettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantSettingMetaDataService));
            service.User = user;
            return service.Delete(tenantSettingMetaData);
        }
    }
}
