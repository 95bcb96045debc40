/*
 * Stores and reads history rows for user instrument statuses in the database of each record's
 * tenant. Every method sets TContext from the record's TenantId. It obtains an
 * IUserInstrumentStatusHistoryDAL from ServiceLocator by the tenant's provider name and tier
 * version, and supplies the connection string and provider before forwarding the record unchanged.
 * UserInstrumentStatusService.UpdateInstrumentStatusWithHistory creates this service and calls
 * Insert after it has set UserInstrumentStatusId and OperationId on the history record.
 */
using System.Collections.Generic;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Newtonsoft.Json;

namespace Selretec.DataAccessCore
{
    public class UserInstrumentStatusHistoryService : IUserInstrumentStatusHistoryService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Overwritten by each method with the tenant context resolved for that call's record.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<UserInstrumentStatusHistory> Get(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            // The history record's own TenantId picks the tenant, so it must match the tenant of
            // the status it refers to for the rows to land in the same database.
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatusHistory.TenantId);
            // ServiceLocator chooses the DAL implementation from the provider name and tier
            // version; the cast throws InvalidCastException if the result is not this interface.
            IUserInstrumentStatusHistoryDAL dalInstance = (IUserInstrumentStatusHistoryDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusHistoryDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Provider is derived by Helper.GetDBProvider from the same provider name used to
            // choose the DAL.
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            List<UserInstrumentStatusHistory> listOfUserInstrumentStatusHistory = dalInstance.Get(userInstrumentStatusHistory);
            return listOfUserInstrumentStatusHistory;
        }

        public UserInstrumentStatusHistory Insert(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatusHistory.TenantId);
            IUserInstrumentStatusHistoryDAL dalInstance = (IUserInstrumentStatusHistoryDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusHistoryDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // No fields are defaulted before the insert. When reached from
            // UpdateInstrumentStatusWithHistory, OperationId is 1 after a new status was inserted
            // and 2 after an existing one was updated.
            UserInstrumentStatusHistory insertedUserInstrumentStatusHistory = dalInstance.Insert(userInstrumentStatusHistory);
            return insertedUserInstrumentStatusHistory;
        }

        public UserInstrumentStatusHistory Update(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatusHistory.TenantId);
            IUserInstrumentStatusHistoryDAL dalInstance = (IUserInstrumentStatusHistoryDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusHistoryDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Update forwards the record as given, without stamping any date.
            UserInstrumentStatusHistory updatedUserInstrumentStatusHistory = dalInstance.Update(userInstrumentStatusHistory);
            return updatedUserInstrumentStatusHistory;
        }

        public UserInstrumentStatusHistory Delete(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatusHistory.TenantId);
            IUserInstrumentStatusHistoryDAL dalInstance = (IUserInstrumentStatusHistoryDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusHistoryDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // Delete returns whatever the DAL reports for the removed row.
            UserInstrumentStatusHistory deletedUserInstrumentStatusHistory = dalInstance.Delete(userInstrumentStatusHistory);
            return deletedUserInstrumentStatusHistory;
        }
    }
}
