/*
 * Manages per-user communication settings for a tenant through an IUserComSettingDAL located for
 * that tenant's provider and tier version. Every method first resolves the tenant from the
 * setting's TenantId and configures the DAL's connection string and provider. Get also expands
 * each record's SettingValue, a JSON object of string pairs, into the ComSettings dictionary.
 * Upsert checks for an existing record and then inserts or updates on the same DAL instance.
 */
using System.Collections.Generic;


using Selretec.Rest.DTO;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;

using ServiceStack.OrmLite;
using Newtonsoft.Json;

namespace Selretec.DataAccessCore
{
    public class UserComSettingService : IUserComSettingService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Overwritten at the start of each method, so it reflects only the latest call's tenant.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<UserComSetting> Get(UserComSetting userComSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userComSetting.TenantId);

            // A direct cast, so a located object of the wrong type throws InvalidCastException.
            var obj = (IUserComSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserComSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Get(userComSetting);

            // A null list is returned as null and skips the JSON expansion.
            if (retObj != null)
            {
                foreach (var tmp in retObj)
                {
                    // Turns each stored JSON string into a dictionary. For example, a SettingValue
                    // of {"Port":"COM1","Baud":"9600"} gives ComSettings["Port"] = "COM1".
                    // Malformed JSON makes JsonConvert throw, which fails the whole Get.
                    tmp.ComSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(tmp.SettingValue);
                }
            }

            return retObj;
        }

        public UserComSetting Insert(UserComSetting userComSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userComSetting.TenantId);

            var obj = (IUserComSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserComSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            // The setting is handed to the DAL as given; ComSettings is not turned back into
            // SettingValue here, so callers supply SettingValue themselves.
            var retObj = obj.Insert(userComSetting);
            return retObj;
        }

        public UserComSetting Update(UserComSetting userComSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userComSetting.TenantId);

            var obj = (IUserComSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserComSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Update(userComSetting);
            return retObj;
        }

        public UserComSetting Delete(UserComSetting userComSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userComSetting.TenantId);

            var obj = (IUserComSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserComSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Delete(userComSetting);
            return retObj;
        }

        /// <summary>
        /// Writes exactly one record, either a new one or the existing match the DAL reports.
        /// </summary>
        public UserComSetting Upsert(UserComSetting userComSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(userComSetting.TenantId);

            var obj = (IUserComSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IUserComSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            
            UserComSetting retSetting = null;
            // The DAL returns the matching record's id as a string, and the matching rule lives in
            // the DAL.
            var userComSettingId = obj.IsComSettingRecordExist(userComSetting);
            // A null or empty id means no existing record, so the setting is inserted.
            if (string.IsNullOrEmpty(userComSettingId))
            {
                retSetting = obj.Insert(userComSetting);
            }
            else
            {
                // The found id overwrites any UserComSettingId on the input, so Update targets the
                // existing row.
                userComSetting.UserComSettingId = userComSettingId;
                retSetting = obj.Update(userComSetting);
            }

            return retSetting;
        }
    }
}
