/*
 * Exposes DefaultCapabilityMetaData records through get, insert, update and delete calls that
 * delegate to IDefaultCapabilityMetaDataDAL. The parameter is named instrumentCapability
 * throughout, but its type is DefaultCapabilityMetaData. Each call resolves the DAL from
 * ServiceLocator and configures its connection string and provider first. Insert and Update also
 * stamp the record's audit date with UTC time. The DAL's return value goes back to the caller as
 * is.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest;
using Selretec.Utilities;
using SimpleInjector;
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
namespace Selretec.DataAccessCore
{
    public class DefaultCapabilityMetaDataService : IDefaultCapabilityMetaDataService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<DefaultCapabilityMetaData> Get(DefaultCapabilityMetaData instrumentCapability)
        {
            // The resolved object is cast directly to IDefaultCapabilityMetaDataDAL, so a
            // registration of the wrong type fails here with an InvalidCastException.
            IDefaultCapabilityMetaDataDAL iDefaultCapabilityMetaDataDAL = (IDefaultCapabilityMetaDataDAL)ServiceLocator.GetInstance(typeof(IDefaultCapabilityMetaDataDAL));
            // Get reads through the storage connection string; insert, update and delete use the
            // Selretec connection string instead.
            iDefaultCapabilityMetaDataDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // Reads and writes both take their provider from GetSelretecProvider; only the
            // connection string differs between them.
            iDefaultCapabilityMetaDataDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<DefaultCapabilityMetaData> ret = iDefaultCapabilityMetaDataDAL.Get(instrumentCapability);
            return ret;
        }
        public DefaultCapabilityMetaData Insert(DefaultCapabilityMetaData instrumentCapability)
        {
            IDefaultCapabilityMetaDataDAL iDefaultCapabilityMetaDataDAL = (IDefaultCapabilityMetaDataDAL)ServiceLocator.GetInstance(typeof(IDefaultCapabilityMetaDataDAL));
            iDefaultCapabilityMetaDataDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDefaultCapabilityMetaDataDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // CreatedDate is set to DateTime.UtcNow just before insert, so any caller-supplied
            // creation time is discarded.
            instrumentCapability.CreatedDate = DateTime.UtcNow;
            DefaultCapabilityMetaData ret = iDefaultCapabilityMetaDataDAL.Insert(instrumentCapability);
            return ret;
        }
        public DefaultCapabilityMetaData Update(DefaultCapabilityMetaData instrumentCapability)
        {
            IDefaultCapabilityMetaDataDAL iDefaultCapabilityMetaDataDAL = (IDefaultCapabilityMetaDataDAL)ServiceLocator.GetInstance(typeof(IDefaultCapabilityMetaDataDAL));
            iDefaultCapabilityMetaDataDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDefaultCapabilityMetaDataDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Update stamps UpdatedDate and leaves CreatedDate untouched.
            instrumentCapability.UpdatedDate = DateTime.UtcNow;
            DefaultCapabilityMetaData ret = iDefaultCapabilityMetaDataDAL.Update(instrumentCapability);
            return ret;
        }
        public DefaultCapabilityMetaData Delete(DefaultCapabilityMetaData instrumentCapability)
        {
            // Delete configures the DAL the same way as the other write methods but changes no
            // field on the record.
            IDefaultCapabilityMetaDataDAL iDefaultCapabilityMetaDataDAL = (IDefaultCapabilityMetaDataDAL)ServiceLocator.GetInstance(typeof(IDefaultCapabilityMetaDataDAL));
            iDefaultCapabilityMetaDataDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDefaultCapabilityMetaDataDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            DefaultCapabilityMetaData ret = iDefaultCapabilityMetaDataDAL.Delete(instrumentCapability);
            return ret;
        }
        #endregion  
    }
}
