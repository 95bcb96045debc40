/*
 * Opacity records go through an IOpacityDAL resolved from ServiceLocator. Every method resolves
 * the DAL, sets its ConnectionString and Provider, and returns the DAL's result without changing
 * it. Insert and Update write CreatedDate and UpdatedDate with DateTime.UtcNow just before the DAL
 * call, and Delete sends the record as received.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class OpacityService : IDataAccessServiceContract.IOpacityService
    {
        #region IOpacityService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string; insert, update and delete use the Selretec
        /// connection string.
        /// </summary>
        public List<Opacity> Get(Opacity opacity)
        {
            var iOpacityDAL = (IOpacityDAL)ServiceLocator.GetInstance(typeof(IOpacityDAL));
            // The connection string and the dialect come from different settings here, because the
            // dialect is still taken from Helper.GetSelretecProvider.
            iOpacityDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iOpacityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iOpacityDAL.Get(opacity);
            return results;
        }

        public Opacity Insert(Opacity opacity)
        {
            var iOpacityDAL = (IOpacityDAL)ServiceLocator.GetInstance(typeof(IOpacityDAL));
            iOpacityDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOpacityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any caller-supplied CreatedDate is replaced with the current UTC time.
            opacity.CreatedDate = DateTime.UtcNow;
            var result = iOpacityDAL.Insert(opacity);
            return result;
        }

        public Opacity Update(Opacity opacity)
        {
            var iOpacityDAL = (IOpacityDAL)ServiceLocator.GetInstance(typeof(IOpacityDAL));
            iOpacityDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOpacityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // UpdatedDate becomes the current UTC time, and CreatedDate is passed on unchanged.
            opacity.UpdatedDate = DateTime.UtcNow;
            var result = iOpacityDAL.Update(opacity);
            return result;
        }

        public Opacity Delete(Opacity opacity)
        {
            var iOpacityDAL = (IOpacityDAL)ServiceLocator.GetInstance(typeof(IOpacityDAL));
            iOpacityDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iOpacityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iOpacityDAL.Delete(opacity);
            return result;
        }

        #endregion
    }
}
