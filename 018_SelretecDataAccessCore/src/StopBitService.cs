/*
 * Stop bit records are read, inserted, updated and deleted through an IStopBitDAL resolved from
 * ServiceLocator. Each method sets the DAL's ConnectionString and Provider, then delegates and
 * returns the DAL's result unchanged. Insert and Update stamp CreatedDate and UpdatedDate with
 * DateTime.UtcNow first. Delete forwards the record as given.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class StopBitService:IDataAccessServiceContract.IStopBitService
    {
        #region IStopBitService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string, while writes use the Selretec connection
        /// string.
        /// </summary>
        public List<StopBit> Get(StopBit stopBit)
        {
            var iStopBitDAL = (IStopBitDAL)ServiceLocator.GetInstance(typeof(IStopBitDAL));
            iStopBitDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The dialect is taken from the Selretec provider setting, not from the storage
            // configuration behind the connection string.
            iStopBitDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iStopBitDAL.Get(stopBit);
            return results;
        }

        public StopBit Insert(StopBit stopBit)
        {
            var iStopBitDAL = (IStopBitDAL)ServiceLocator.GetInstance(typeof(IStopBitDAL));
            iStopBitDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iStopBitDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any CreatedDate the caller set is replaced by the current UTC time.
            stopBit.CreatedDate = DateTime.UtcNow;
            var result = iStopBitDAL.Insert(stopBit);
            return result;
        }

        public StopBit Update(StopBit stopBit)
        {
            var iStopBitDAL = (IStopBitDAL)ServiceLocator.GetInstance(typeof(IStopBitDAL));
            iStopBitDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iStopBitDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // UpdatedDate becomes the current UTC time, and CreatedDate is left as received.
            stopBit.UpdatedDate = DateTime.UtcNow;
            var result = iStopBitDAL.Update(stopBit);
            return result;
        }

        public StopBit Delete(StopBit stopBit)
        {
            var iStopBitDAL = (IStopBitDAL)ServiceLocator.GetInstance(typeof(IStopBitDAL));
            iStopBitDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iStopBitDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iStopBitDAL.Delete(stopBit);
            return result;
        }

        #endregion
    }
}
