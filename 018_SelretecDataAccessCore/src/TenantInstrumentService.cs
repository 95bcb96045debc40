namespace Selretec.DataAccessCore
{
    using System;
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;

    /// <summary>
    /// The class TenantInstrumentService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with TenantInstrumentSPDAL class.
    /// </summary>
    public class TenantInstrumentService : ITenantInstrumentService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllTenantInstrument corresponding to TenantInstrument table.
        /// </summary>
        /// <param name=" tenantInstrument"> TenantInstrument entity contains all paramters and values list required to run
        /// sp - SpGetAllTenantInstrument corresponding to TenantInstrument table</param>
        /// <returns>TenantInstrumentObjects Returns TenantInstrument entity object.</returns>
        public List<TenantInstrument> Get(TenantInstrument tenantInstrument)
        {
            // Instruments are read from the central database, not from a tenant store.
            ITenantInstrumentDAL daoObj = (ITenantInstrumentDAL)ServiceLocator.GetInstance(typeof(ITenantInstrumentDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(tenantInstrument);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to TenantInstrument table.
        /// </summary>
        /// <param name=" tenantInstrument"> TenantInstrument entity contains all paramters and values list required to run
        /// Insert corresponding to TenantInstrument table</param>
        /// <returns>TenantInstrument Returns TenantInstrument entity object.</returns>
        public TenantInstrument Insert(TenantInstrument tenantInstrument)
        {
            // DllPath must be non-null before insert, because TrimStart below is called on it
            // directly.
            ITenantInstrumentDAL daoObj = (ITenantInstrumentDAL)ServiceLocator.GetInstance(typeof(ITenantInstrumentDAL));
            TenantInstrument tenantInstrumentObj;
            // A null Status defaults to true; an explicit false is kept.
            if (tenantInstrument.Status == null)
            { tenantInstrument.Status = true; }
            // CreatedOn is always overwritten with the current UTC time, so any value from the
            // caller is discarded.
            tenantInstrument.CreatedOn = DateTime.UtcNow;
            // All leading slashes and backslashes are removed so the path is stored as relative.
            // For example, "/bin/x.dll" becomes "bin/x.dll" and "\\\\share\\a.dll" becomes
            // "share\\a.dll".
            tenantInstrument.DllPath = tenantInstrument.DllPath.TrimStart('/', '\\');
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            tenantInstrumentObj = daoObj.Insert(tenantInstrument);
            return tenantInstrumentObj;
        }

        /// <summary>
        /// Method for Update corresponding to TenantInstrument table.
        /// </summary>
        /// <param name=" tenantInstrument"> TenantInstrument entity contains all paramters and values list required to run
        /// Update corresponding to TenantInstrument table</param>
        /// <returns>TenantInstrument Returns TenantInstrument entity object.</returns>
        public TenantInstrument Update(TenantInstrument tenantInstrument)
        {            
            // Update needs a non-null DllPath too, and normalises it the same way as insert so
            // stored paths stay comparable.
            ITenantInstrumentDAL daoObj = (ITenantInstrumentDAL)ServiceLocator.GetInstance(typeof(ITenantInstrumentDAL));
            tenantInstrument.DllPath = tenantInstrument.DllPath.TrimStart('/', '\\');
            // UpdatedOn is stamped in UTC here; CreatedOn is left as sent by the caller.
            tenantInstrument.UpdatedOn = DateTime.UtcNow;
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(tenantInstrument);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to TenantInstrument table.
        /// </summary>
        /// <param name=" tenantInstrument"> TenantInstrument entity contains all paramters and values list required to run
        /// Delete corresponding to TenantInstrument table</param>
        /// <returns>TenantInstrument Returns TenantInstrument entity object.</returns>
        public TenantInstrument Delete(TenantInstrument tenantInstrument)
        {
            // Delete does no path or date changes before the call.
            ITenantInstrumentDAL daoObj = (ITenantInstrumentDAL)ServiceLocator.GetInstance(typeof(ITenantInstrumentDAL));            
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(tenantInstrument);
            return notifications;
        }


    }
}
