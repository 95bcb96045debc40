/*
 * UV type records are read and written through an IUvTypeDAL resolved from ServiceLocator. Each
 * method sets the DAL's ConnectionString and Provider, then calls the matching DAL operation and
 * returns its result without changes. Insert and Update write CreatedDate and UpdatedDate with
 * DateTime.UtcNow just before delegating, and Delete sends the record as received.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
   public class UvTypeService:IDataAccessServiceContract.IUvTypeService
    {
        #region IUvTypeService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string, while writes use the Selretec connection
        /// string.
        /// </summary>
        public List<UvType> Get(UvType uvType)
        {
            var iUvTypeDAL = (IUvTypeDAL)ServiceLocator.GetInstance(typeof(IUvTypeDAL));
            // The connection string and the dialect come from different settings, because the
            // dialect still follows Helper.GetSelretecProvider.
            iUvTypeDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iUvTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iUvTypeDAL.Get(uvType);
            return results;
        }

        public UvType Insert(UvType uvType)
        {
            var iUvTypeDAL = (IUvTypeDAL)ServiceLocator.GetInstance(typeof(IUvTypeDAL));
            iUvTypeDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iUvTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any caller-supplied CreatedDate is overwritten, so the DAL gets the UTC time of this
            // insert.
            uvType.CreatedDate = DateTime.UtcNow;
            var result = iUvTypeDAL.Insert(uvType);
            return result;
        }

        public UvType Update(UvType uvType)
        {
            var iUvTypeDAL = (IUvTypeDAL)ServiceLocator.GetInstance(typeof(IUvTypeDAL));
            iUvTypeDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iUvTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // UpdatedDate is set to the current UTC time, and CreatedDate reaches the DAL
            // unchanged.
            uvType.UpdatedDate = DateTime.UtcNow;
            var result = iUvTypeDAL.Update(uvType);
            return result;
        }

        public UvType Delete(UvType uvType)
        {
            var iUvTypeDAL = (IUvTypeDAL)ServiceLocator.GetInstance(typeof(IUvTypeDAL));
            iUvTypeDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iUvTypeDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iUvTypeDAL.Delete(uvType);
            return result;
        }

        #endregion
    }
}
