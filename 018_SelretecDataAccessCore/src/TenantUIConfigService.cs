/*
 * Builds the UI configuration of one tenant page by reading two metadata lists and folding each
 * into a key/value collection. Get first asks TenantUISettingMetaDataService for the tenant's UI
 * settings, filtered by tenant and status, then asks DataViewFieldMetaDataService for the page's
 * field metadata, filtered by tenant, page and status. Each list becomes a dictionary keyed by
 * Key, and the wrapper's tenant, version and page ids are taken from the rows. Both results are
 * attached to a new TenantUIConfig along with the requested tenant and page ids.
 */
namespace Selretec.DataAccessCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;
    /// <summary>
    /// The class TenantUIConfigService builds the UI configuration of a tenant page from the database.
    /// </summary>
    public class TenantUIConfigService : ITenantUIConfigService
    {
        public UserIdentity User { get; set; }

       

        /// <summary>
        /// Collects the tenant UI settings and the page custom fields of a page.
        /// </summary>
        /// <param name="tenantUIMetaData"> TenantUIConfig entity contains the tenant, page and status to look up</param>
        /// <returns>TenantUIConfig Returns TenantUIConfig entity object.</returns>
        public TenantUIConfig Get(TenantUIConfig tenantUIMetaData)
       {
            TenantUIConfig tenantUIConfig = new TenantUIConfig();
            // Starts as an empty DataViewField, so PageCustomFields is not null even when the
            // field lookup returns null.
            DataViewField nameValueCollectionPageCustomField = new DataViewField();
            // Stays null when the settings lookup returns null, so callers can receive a
            // TenantUIConfig whose TenantUISetting is null.
            TenantUISetting tenantUISetting =null;
            {
                TenantUISettingMetaDataService tenantUISettingSVC = new TenantUISettingMetaDataService();
                DataViewFieldMetaDataService dataViewFieldSVC = new DataViewFieldMetaDataService();
                //Get TenantUISettingMetaData List
                TenantUISettingMetaData tenantUISettingMetaDataObj = new TenantUISettingMetaData();
                // The settings query carries only tenant and status; the page id is used only for
                // the field lookup below.
                tenantUISettingMetaDataObj.TenantId = tenantUIMetaData.TenantId;
                tenantUISettingMetaDataObj.Status = tenantUIMetaData.Status;
                List<TenantUISettingMetaData> tenantUISettingMetaDataList = tenantUISettingSVC.Get(tenantUISettingMetaDataObj);
                if (tenantUISettingMetaDataList != null)
                {
                    //Convert To Name,Value pair
                    tenantUISetting = new TenantUISetting();
                    // The casts below rely on this concrete Dictionary type being assigned here
                    // before the loop.
                    tenantUISetting.NameValueCollection = new Dictionary<string, Object>();
                    foreach (TenantUISettingMetaData objTenantUISettingMetaData in tenantUISettingMetaDataList)
                    {
                        // Overwritten on every row, so the ids of the last row read are kept; an
                        // empty list leaves them at their defaults.
                        tenantUISetting.TenantId = objTenantUISettingMetaData.TenantId;
                        tenantUISetting.VersionId = objTenantUISettingMetaData.VersionId;
                        // On a duplicate key the first value wins, e.g. rows ("Theme", "Dark")
                        // then ("Theme", "Light") keep "Dark".
                        if (!((Dictionary<string, Object>)tenantUISetting.NameValueCollection).ContainsKey(objTenantUISettingMetaData.Key))
                        {
                            ((Dictionary<string, Object>)tenantUISetting.NameValueCollection).Add(objTenantUISettingMetaData.Key, objTenantUISettingMetaData.Value);
                        }
                    }
                }

                {
                    // A fresh query object carrying the requested tenant, page and status for the
                    // page field lookup.
                    DataViewFieldMetaData dataViewFieldMetaData = new DataViewFieldMetaData();
                    dataViewFieldMetaData.TenantId = tenantUIMetaData.TenantId;
                    dataViewFieldMetaData.PageId = tenantUIMetaData.PageId;
                    dataViewFieldMetaData.Status = tenantUIMetaData.Status;

                    //Get DataViewFieldMetaData List
                    {
                        List<DataViewFieldMetaData> notificationsPageField = dataViewFieldSVC.Get(dataViewFieldMetaData);
                        if (notificationsPageField != null)
                        {
                            //Convert To Name,Value pair
                            nameValueCollectionPageCustomField = new DataViewField();
                            // Replaces the default wrapper only when rows were returned; an empty
                            // list still yields an empty dictionary.
                            nameValueCollectionPageCustomField.NameValueCollection = new Dictionary<string, string>();
                            foreach (DataViewFieldMetaData objTNotificationSetting in notificationsPageField)
                            {
                                // As with the settings, the ids come from the last row read.
                                nameValueCollectionPageCustomField.TenantId = objTNotificationSetting.TenantId;
                                nameValueCollectionPageCustomField.VersionId = objTNotificationSetting.VersionId;
                                nameValueCollectionPageCustomField.PageId = objTNotificationSetting.PageId;
                                // Duplicate keys keep the first value read, matching the settings
                                // loop.
                                if (!nameValueCollectionPageCustomField.NameValueCollection.ContainsKey(objTNotificationSetting.Key))
                                {
                                    nameValueCollectionPageCustomField.NameValueCollection.Add(objTNotificationSetting.Key, objTNotificationSetting.Value);
                                }
                            }
                            
                        }
                        // These ids come from the request, not from the rows, so they are set even
                        // when both lookups return nothing.
                        tenantUIConfig.TenantId = tenantUIMetaData.TenantId;
                        tenantUIConfig.PageId = tenantUIMetaData.PageId;
                        tenantUIConfig.TenantUISetting = tenantUISetting;
                        tenantUIConfig.PageCustomFields = nameValueCollectionPageCustomField;

                        return tenantUIConfig;
                    }
                }
            }
        }       
    }
}
