/*
 * Delegates get, insert, update and delete of TenantUISettingMetaData to
 * ITenantUISettingMetaDataService, resolved through the ServiceLocator. Each method assigns the
 * caller's identity to the service's User before invoking the matching operation, and returns its
 * result unchanged. The user parameter is required throughout, and nothing is validated or caught
 * at this layer.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class TenantUISettingMetaDataDALProxy
    {
        /// <summary>
        /// The parameter is named tenantUISetting, but its type is TenantUISettingMetaData. Get
        /// returns every match the service finds, as a list.
        /// </summary>
        public static List<TenantUISettingMetaData> Get(TenantUISettingMetaData tenantUISetting, UserIdentity user)
        {
            ITenantUISettingMetaDataService service = (ITenantUISettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantUISettingMetaDataService));
            service.User = user;
            return service.Get(tenantUISetting);
        }

        public static TenantUISettingMetaData Insert(TenantUISettingMetaData tenantUISetting, UserIdentity user)
        {
            ITenantUISettingMetaDataService service = (ITenantUISettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantUISettingMetaDataService));
            service.User = user;
            return service.Insert(tenantUISetting);
        }

        public static TenantUISettingMetaData Update(TenantUISettingMetaData tenantUISetting, UserIdentity user)
        {
            ITenantUISettingMetaDataService service = (ITenantUISettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantUISettingMetaDataService));
            service.User = user;
            return service.Update(tenantUISetting);
        }

        public static TenantUISettingMetaData Delete(TenantUISettingMetaData tenantUISetting, UserIdentity user)
        {
            ITenantUISettingMetaDataService service = (ITenantUISettingMetaDataService)ServiceLocator.GetInstance(typeof(ITenantUISettingMetaDataService));
            service.User = user;
            return service.Delete(tenantUISetting);
        }
    }
}
