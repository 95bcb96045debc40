/*
 * Stores remote settings per tenant through an IRemoteSettingDAL. Get, Insert, Update and Delete
 * each resolve the tenant from the record's TenantId, configure a located DAL with that tenant's
 * connection string and provider, and delegate. Upsert is composed from this class's own Get,
 * Insert and Update, so the tenant context and DAL are resolved again inside each of those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;
using Selretec.IDAL;
using Selretec.IDataAccessServiceContract;

using ServiceStack.OrmLite;
using Selretec.DAL.Utilities;

namespace Selretec.DataAccessCore
{
    public class RemoteSettingService : IRemoteSettingService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Replaced by every DAL-backed method, so it holds the context of the most recent call
        /// only.
        /// </summary>
        public TenantContext TContext { get; set; }

        public List<RemoteSetting> Get(RemoteSetting remoteSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(remoteSetting.TenantId);
            
            // A direct cast, so a located object of the wrong type throws InvalidCastException.
            var obj = (IRemoteSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IRemoteSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Get(remoteSetting);
            return retObj;
        }

        public RemoteSetting Insert(RemoteSetting remoteSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(remoteSetting.TenantId);
            
            var obj = (IRemoteSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IRemoteSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Insert(remoteSetting);
            return retObj;
        }        

        public RemoteSetting Update(RemoteSetting remoteSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(remoteSetting.TenantId);
            
            var obj = (IRemoteSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IRemoteSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Update(remoteSetting);
            return retObj;
        }        

        public RemoteSetting Delete(RemoteSetting remoteSetting)
        {
            this.TContext = new TenantContextService().GetDalTenantContext(remoteSetting.TenantId);
            
            var obj = (IRemoteSettingDAL)ServiceLocator.GetTenantInstance(this.TContext.CurrentTenantConnectionString.ProviderName, this.TContext.CurrentTenantTierVersion, typeof(IRemoteSettingDAL));
            obj.ConnectionString = this.TContext.CurrentTenantConnectionString.ConnectionString;
            obj.Provider = Helper.GetDBProvider(this.TContext.CurrentTenantConnectionString.ProviderName);
            var retObj = obj.Delete(remoteSetting);
            return retObj;
        }
        /// <summary>
        /// Merges the incoming setting into the first record Get finds for it, or inserts it when
        /// Get finds nothing.
        /// </summary>
        public RemoteSetting Upsert(RemoteSetting remoteSetting)
        {
            // The incoming object doubles as the Get filter, so its TenantId and whatever fields
            // the DAL filters on decide which records are candidates.
            var settingList = this.Get(remoteSetting);
            // Both a null result and an empty list lead to inserting the incoming object
            // unchanged.
            if (settingList == null || settingList.Count <= 0)
            {
                return this.Insert(remoteSetting);
            }

            // When several records come back, only the first is updated; for example, with two
            // matches the second stays as it was.
            var entity = settingList.First();
            // Only RemoteEnable, IsTarget and ConnectId are copied from the input; other fields
            // keep their stored values.
            entity.RemoteEnable = remoteSetting.RemoteEnable;
            entity.IsTarget = remoteSetting.IsTarget;
            entity.ConnectId = remoteSetting.ConnectId;

            // UpdatedBy is taken from the incoming CreatedBy, so callers put the acting user there
            // even when updating.
            entity.UpdatedBy = remoteSetting.CreatedBy;
            // The update timestamp is set here from the current UTC time, not taken from the
            // input.
            entity.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();

            // The stored entity, not the incoming object, is passed to Update. Its key and
            // TenantId therefore come from the database record.
            return Update(entity);
        }
    }
}
