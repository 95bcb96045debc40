/*
 * UV cut records go through an IUvCutDAL resolved from ServiceLocator. Every method resolves the
 * DAL, assigns its ConnectionString and Provider, and returns the DAL call's result directly.
 * Insert and Update stamp CreatedDate and UpdatedDate from DateTime.UtcNow before the call. Get
 * and Delete leave the argument as it was passed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class UvCutService:IDataAccessServiceContract.IUvCutService
    {
        #region IUvCutService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string; insert, update and delete use the Selretec
        /// connection string.
        /// </summary>
        public List<UvCut> Get(UvCut uvCut)
        {
            // The explicit cast throws InvalidCastException if the located object does not
            // implement IUvCutDAL.
            var iUvCutDAL = (IUvCutDAL)ServiceLocator.GetInstance(typeof(IUvCutDAL));
            iUvCutDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iUvCutDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iUvCutDAL.Get(uvCut);
            return results;
        }

        public UvCut Insert(UvCut uvCut)
        {
            var iUvCutDAL = (IUvCutDAL)ServiceLocator.GetInstance(typeof(IUvCutDAL));
            iUvCutDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iUvCutDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // The DAL receives the current UTC time as the creation date, which overwrites any
            // caller value.
            uvCut.CreatedDate = DateTime.UtcNow;
            var result = iUvCutDAL.Insert(uvCut);
            return result;
        }

        public UvCut Update(UvCut uvCut)
        {
            var iUvCutDAL = (IUvCutDAL)ServiceLocator.GetInstance(typeof(IUvCutDAL));
            iUvCutDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iUvCutDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Only UpdatedDate is replaced with the current UTC time, and CreatedDate passes
            // through unchanged.
            uvCut.UpdatedDate = DateTime.UtcNow;
            var result = iUvCutDAL.Update(uvCut);
            return result;
        }

        public UvCut Delete(UvCut uvCut)
        {
            var iUvCutDAL = (IUvCutDAL)ServiceLocator.GetInstance(typeof(IUvCutDAL));
            iUvCutDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iUvCutDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iUvCutDAL.Delete(uvCut);
            return result;
        }

        #endregion
    }
}
