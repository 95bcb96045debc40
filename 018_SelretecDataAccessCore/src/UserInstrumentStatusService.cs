/*
 * Manages user instrument status records in each record's tenant database and can record each
 * change in a history table. Get, Insert, Update and Delete resolve the tenant context into
 * TContext, obtain an IUserInstrumentStatusDAL from ServiceLocator, and set its connection string
 * and provider before forwarding. Get also parses each record's StatusValue JSON into the
 * InstrumentStatus dictionary. UpdateInstrumentStatusWithHistory combines the pieces: it checks
 * for an existing status, inserts or updates it through this class's own Insert or Update, then
 * writes a history row through a new UserInstrumentStatusHistoryService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Newtonsoft.Json;
using ServiceStack.Common;

namespace Selretec.DataAccessCore
{
    public class UserInstrumentStatusService : IUserInstrumentStatusService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Reassigned by every method, including again inside Insert and Update when
        /// UpdateInstrumentStatusWithHistory calls them.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<UserInstrumentStatus> Get(UserInstrumentStatus userInstrumentStatus)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatus.TenantId);
            IUserInstrumentStatusDAL dalInstance = (IUserInstrumentStatusDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            List<UserInstrumentStatus> listOfUserInstrumentStatus = dalInstance.Get(userInstrumentStatus);
            // A null or empty list is returned untouched; parsing only runs when rows came back.
            if (listOfUserInstrumentStatus != null && listOfUserInstrumentStatus.Count > 0)
            {
                foreach (var lst in listOfUserInstrumentStatus)
                {
                    // Json.NET turns each JSON value into a plain object. Numbers and strings
                    // become primitives, while nested arrays become JArray values rather than CLR
                    // arrays. Empty StatusValue text deserializes to null, which makes the Where
                    // call below throw.
                    lst.InstrumentStatus = JsonConvert.DeserializeObject<Dictionary<string, object>>(lst.StatusValue);
                    // The entries to convert are picked by their text form and copied into a
                    // separate dictionary, so the loop below can write into InstrumentStatus
                    // without enumerating the dictionary it changes. Null values are skipped
                    // before ToString is called on them.
                    Dictionary<string, object> dujb = lst.InstrumentStatus.Where(item => item.Value != null && item.Value.ToString().StartsWith("[")
                    && item.Value.ToString().EndsWith("]")).ToDictionary(dict => dict.Key, dict => dict.Value);
                    foreach (var j in dujb)
                    {
                        // Example: StatusValue {"temp":5,"modes":[1,2]} gives "modes" a JArray
                        // whose text starts with "[" and ends with "]". That text is parsed again
                        // into an object[] holding 1 and 2 as Int64, and it replaces the JArray;
                        // "temp" stays 5.
                        var newArray = JsonConvert.DeserializeObject<Object[]>(j.Value.ToString());
                        lst.InstrumentStatus[j.Key] = newArray;
                    }
                }
            }
            return listOfUserInstrumentStatus;
        }

        public UserInstrumentStatus Insert(UserInstrumentStatus userInstrumentStatus)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatus.TenantId);
            IUserInstrumentStatusDAL dalInstance = (IUserInstrumentStatusDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            UserInstrumentStatus insertedUserInstrumentStatus = dalInstance.Insert(userInstrumentStatus);
            return insertedUserInstrumentStatus;
        }

        public UserInstrumentStatus Update(UserInstrumentStatus userInstrumentStatus)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatus.TenantId);
            IUserInstrumentStatusDAL dalInstance = (IUserInstrumentStatusDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            UserInstrumentStatus updatedUserInstrumentStatus = dalInstance.Update(userInstrumentStatus);
            return updatedUserInstrumentStatus;
        }

        public UserInstrumentStatus Delete(UserInstrumentStatus userInstrumentStatus)
        {
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatus.TenantId);
            IUserInstrumentStatusDAL dalInstance = (IUserInstrumentStatusDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            UserInstrumentStatus deletedUserInstrumentStatus = dalInstance.Delete(userInstrumentStatus);
            return deletedUserInstrumentStatus;
        }

        public UserInstrumentStatusHistory UpdateInstrumentStatusWithHistory(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            // ServiceStack's TranslateTo builds a new UserInstrumentStatus and copies matching
            // properties from the history record. Later changes to this copy do not touch the
            // history object itself.
            UserInstrumentStatus userInstrumentStatus = userInstrumentStatusHistory.TranslateTo<UserInstrumentStatus>();
            UserInstrumentStatusHistoryService userInstrumentStatusHistoryService = new UserInstrumentStatusHistoryService();
            TContext = new TenantContextService().GetDalTenantContext(userInstrumentStatusHistory.TenantId);
            IUserInstrumentStatusDAL dalInstance = (IUserInstrumentStatusDAL)ServiceLocator.GetTenantInstance(
               TContext.CurrentTenantConnectionString.ProviderName, TContext.CurrentTenantTierVersion,
               typeof(IUserInstrumentStatusDAL));
            dalInstance.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            dalInstance.Provider = Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The DAL reports the id of an existing status matching this one, and null or empty
            // text means no match, which selects the insert branch.
            string userInstrumentStatusId = dalInstance.IsInstrumentStatusRecordExist(userInstrumentStatus);
            if (string.IsNullOrEmpty(userInstrumentStatusId))
            {
                // Insert here re-resolves the tenant context and obtains its own DAL instance. The
                // returned record must not be null, because its generated id is read on the next
                // line.
                UserInstrumentStatus insertedUserInstrumentStatus = Insert(userInstrumentStatus);
                userInstrumentStatusHistory.UserInstrumentStatusId = insertedUserInstrumentStatus.UserInstrumentStatusId;
                // Operation id 1 - INSERT
                userInstrumentStatusHistory.OperationId = 1;
                userInstrumentStatusHistoryService.Insert(userInstrumentStatusHistory);
            }
            else
            {
                userInstrumentStatus.UserInstrumentStatusId = userInstrumentStatusId;
                // The existing id is set on the copy before Update so the DAL targets that row.
                // Update's return value is not used.
                Update(userInstrumentStatus);
                userInstrumentStatusHistory.UserInstrumentStatusId = userInstrumentStatusId;
                // Operation id 2 - UPDATE
                userInstrumentStatusHistory.OperationId = 2;
                userInstrumentStatusHistoryService.Insert(userInstrumentStatusHistory);
            }

            // The same history object that was passed in is returned, now carrying
            // UserInstrumentStatusId and OperationId.
            return userInstrumentStatusHistory;
        }
    }
}
