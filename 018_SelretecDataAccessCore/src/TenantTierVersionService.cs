namespace Selretec.DataAccessCore
{
    using System;
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;

    /// <summary>
    /// The class TenantTierVersionService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with TenantTierVersionSPDAL class.
    /// </summary>
    public class TenantTierVersionService : ITenantTierVersionService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllTenantTierVersion corresponding to TenantTierVersion table.
        /// </summary>
        /// <param name=" tenantTierVersion"> TenantTierVersion entity contains all paramters and values list required to run
        /// sp - SpGetAllTenantTierVersion corresponding to TenantTierVersion table</param>
        /// <returns>TenantTierVersionObjects Returns TenantTierVersion entity object.</returns>
        public List<TenantTierVersion> Get(TenantTierVersion tenantTierVersion)
        {
            // Tier versions live in the central database; the per-tenant services use these rows
            // to choose their DAL version.
            ITenantTierVersionDAL daoObj = (ITenantTierVersionDAL)ServiceLocator.GetInstance(typeof(ITenantTierVersionDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(tenantTierVersion);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to TenantTierVersion table.
        /// </summary>
        /// <param name=" tenantTierVersion"> TenantTierVersion entity contains all paramters and values list required to run
        /// Insert corresponding to TenantTierVersion table</param>
        /// <returns>TenantTierVersion Returns TenantTierVersion entity object.</returns>
       
        public TenantTierVersion Insert(TenantTierVersion tenantTierVersion)
        {
            // DllPath must be non-null before insert, because TrimStart is called on it without a
            // check.
            ITenantTierVersionDAL daoObj = (ITenantTierVersionDAL)ServiceLocator.GetInstance(typeof(ITenantTierVersionDAL));
            TenantTierVersion tenantTierVersionObj;
            // A null Status defaults to true; an explicit false is kept.
            if (tenantTierVersion.Status == null)
            { tenantTierVersion.Status = true; }
            // CreatedOn is always set to the current UTC time, overriding the caller.
            tenantTierVersion.CreatedOn = DateTime.UtcNow;
            // Leading slashes and backslashes are stripped so the stored path is relative. For
            // example, "//lib/v2.dll" becomes "lib/v2.dll".
            tenantTierVersion.DllPath  = tenantTierVersion.DllPath.TrimStart('/', '\\');
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            tenantTierVersionObj = daoObj.Insert(tenantTierVersion);
            return tenantTierVersionObj;
        }

        /// <summary>
        /// Method for Update corresponding to TenantTierVersion table.
        /// </summary>
        /// <param name=" tenantTierVersion"> TenantTierVersion entity contains all paramters and values list required to run
        /// Update corresponding to TenantTierVersion table</param>
        /// <returns>TenantTierVersion Returns TenantTierVersion entity object.</returns>
        
        public TenantTierVersion Update(TenantTierVersion tenantTierVersion)
        {
            // Update also needs a non-null DllPath and normalises it the same way as insert.
            ITenantTierVersionDAL daoObj = (ITenantTierVersionDAL)ServiceLocator.GetInstance(typeof(ITenantTierVersionDAL));            
            tenantTierVersion.DllPath = tenantTierVersion.DllPath.TrimStart('/', '\\');
            tenantTierVersion.UpdatedOn = DateTime.UtcNow;
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(tenantTierVersion);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to TenantTierVersion table.
        /// </summary>
        /// <param name=" tenantTierVersion"> TenantTierVersion entity contains all paramters and values list required to run
        /// Delete corresponding to TenantTierVersion table</param>
        /// <returns>TenantTierVersion Returns TenantTierVersion entity object.</returns>

        public TenantTierVersion Delete(TenantTierVersion tenantTierVersion)
        {
            // Delete makes no changes to the entity.
            ITenantTierVersionDAL daoObj = (ITenantTierVersionDAL)ServiceLocator.GetInstance(typeof(ITenantTierVersionDAL));           
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(tenantTierVersion);
            return notifications;
        }
    }
}
