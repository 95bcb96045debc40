/*
 * Passes ComType records between callers and the IComTypeDAL layer for lookup, insert, update and
 * delete. Each method resolves the DAL from ServiceLocator, sets its ConnectionString and
 * Provider, forwards the argument and returns the DAL's result unchanged. No DAL reference is kept
 * between calls. Nothing here catches exceptions, so DAL failures reach the caller.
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
    public class ComTypeService : IComTypeService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<ComType> Get(ComType comType)
        {
            IComTypeDAL iComTypeDAL = (IComTypeDAL)ServiceLocator.GetInstance(typeof(IComTypeDAL));
            // Reads take the storage connection string; writes take the Selretec connection
            // string.
            iComTypeDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The provider comes from the Selretec provider setting even here, where the
            // connection string comes from storage configuration.
            iComTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<ComType> ret = iComTypeDAL.Get(comType);
            return ret;
        }
        public ComType Insert(ComType comType)
        {
            IComTypeDAL iComTypeDAL = (IComTypeDAL)ServiceLocator.GetInstance(typeof(IComTypeDAL));
            iComTypeDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iComTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Insert stamps CreatedDate with the current UTC time, replacing any value the caller
            // set.
            comType.CreatedDate = DateTime.UtcNow;
            ComType ret = iComTypeDAL.Insert(comType);
            return ret;
        }
        public ComType Update(ComType comType)
        {
            IComTypeDAL iComTypeDAL = (IComTypeDAL)ServiceLocator.GetInstance(typeof(IComTypeDAL));
            iComTypeDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iComTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Update sets only UpdatedDate; CreatedDate goes to the DAL as the caller supplied it.
            comType.UpdatedDate = DateTime.UtcNow;
            ComType ret = iComTypeDAL.Update(comType);
            return ret;
        }
        public ComType Delete(ComType comType)
        {
            IComTypeDAL iComTypeDAL = (IComTypeDAL)ServiceLocator.GetInstance(typeof(IComTypeDAL));
            iComTypeDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iComTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            ComType ret = iComTypeDAL.Delete(comType);
            return ret;
        }
        #endregion  
    }
}
