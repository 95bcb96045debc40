/*
 * Gives tenant-scoped access to serial printer settings. Every method derives the tenant from the
 * setting's TenantId and obtains an ISerialPrinterSettingDAL for that tenant's provider and tier
 * version. It configures the DAL's connection string and provider, forwards the setting to the
 * matching DAL operation and returns the DAL's result without changes. TContext is the only member
 * written, and each call overwrites it.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;
using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public class SerialPrinterSettingService : ISerialPrinterSettingService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Reassigned before use in every method; it reflects whichever tenant the last processed
        /// setting named.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<SerialPrinterSetting> Get(SerialPrinterSetting serialPrinterSetting)
        {
            // The tenant comes from the setting argument, so a Get filter must carry the right
            // TenantId to read the right database.
            this.TContext = new TenantContextService().GetDalTenantContext(serialPrinterSetting.TenantId);
            
            // If the located instance does not implement ISerialPrinterSettingDAL, this cast
            // throws InvalidCastException.
            var obj = (ISerialPrinterSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(ISerialPrinterSettingDAL));
            // Both properties are assigned before any DAL call because they tell the instance
            // which database to reach.
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            // The DAL's list is returned as is, whether null, empty or populated.
            var retObj = obj.Get(serialPrinterSetting);
            return retObj;
        }

        /// <summary>
        /// Insert, Update and Delete repeat the same tenant lookup and DAL setup and differ only in
        /// the DAL method invoked.
        /// </summary>
        public SerialPrinterSetting Insert(SerialPrinterSetting serialPrinterSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(serialPrinterSetting.TenantId);
            
            var obj = (ISerialPrinterSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(ISerialPrinterSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Insert(serialPrinterSetting);
            return retObj;
        }        

        public SerialPrinterSetting Update(SerialPrinterSetting serialPrinterSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(serialPrinterSetting.TenantId);
            
            var obj = (ISerialPrinterSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(ISerialPrinterSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Update(serialPrinterSetting);
            return retObj;
        }        

        public SerialPrinterSetting Delete(SerialPrinterSetting serialPrinterSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(serialPrinterSetting.TenantId);
            
            var obj = (ISerialPrinterSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(ISerialPrinterSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Delete(serialPrinterSetting);
            return retObj;
        }
    }
}
