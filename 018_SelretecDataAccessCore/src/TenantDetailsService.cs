namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;

    /// <summary>
    /// The class TenantDetailsService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with TenantDetailSPDAL class.
    /// </summary>
    public class TenantDetailsService : ITenantDetailsService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllTenantDetail corresponding to TenantDetail table.
        /// </summary>
        /// <param name=" tenantDetail"> TenantDetail entity contains all paramters and values list required to run
        /// sp - SpGetAllTenantDetail corresponding to TenantDetail table</param>
        /// <returns>TenantDetailObjects Returns TenantDetail entity object.</returns>
        public Dictionary<string, TenantDetails> Get(TenantDetails tenantDetails)
        {
            // Get returns a dictionary keyed by string rather than a list; the key is built inside
            // the DAL.
            ITenantDetailsDAL daoObj = (ITenantDetailsDAL)ServiceLocator.GetInstance(typeof(ITenantDetailsDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(tenantDetails);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to TenantDetail table.
        /// </summary>
        /// <param name=" tenantDetail"> TenantDetail entity contains all paramters and values list required to run
        /// Insert corresponding to TenantDetail table</param>
        /// <returns>TenantDetail Returns TenantDetail entity object.</returns>
        public TenantDetails Insert(TenantDetails tenantDetails)
        {
            // Insert takes the entity as given; unlike the sibling services, no Status default or
            // timestamp is set here.
            ITenantDetailsDAL daoObj = (ITenantDetailsDAL)ServiceLocator.GetInstance(typeof(ITenantDetailsDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Insert(tenantDetails);
            return notifications;
        }

        /// <summary>
        /// Method for Update corresponding to TenantDetail table.
        /// </summary>
        /// <param name=" tenantDetail"> TenantDetail entity contains all paramters and values list required to run
        /// Update corresponding to TenantDetail table</param>
        /// <returns>TenantDetail Returns TenantDetail entity object.</returns>
        public TenantDetails Update(TenantDetails tenantDetails)
        {
            // Update passes the entity through with no field changes.
            ITenantDetailsDAL daoObj = (ITenantDetailsDAL)ServiceLocator.GetInstance(typeof(ITenantDetailsDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(tenantDetails);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to TenantDetail table.
        /// </summary>
        /// <param name=" tenantDetail"> TenantDetail entity contains all paramters and values list required to run
        /// Delete corresponding to TenantDetail table</param>
        /// <returns>TenantDetail Returns TenantDetail entity object.</returns>
        public TenantDetails Delete(TenantDetails tenantDetails)
        {
            // Delete uses the central store like the other methods here.
            ITenantDetailsDAL daoObj = (ITenantDetailsDAL)ServiceLocator.GetInstance(typeof(ITenantDetailsDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(tenantDetails);
            return notifications;
        }


    }
}
