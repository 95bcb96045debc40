/*
 * Observer records are handled by an IObserverDAL resolved through ServiceLocator. Each method
 * sets the DAL's ConnectionString and Provider and then delegates to the matching DAL call,
 * returning its result directly. Insert stamps CreatedDate with DateTime.UtcNow, but Update sets
 * no timestamp. Observer is the only UpdatedDate-free updater among the timestamped services shown
 * here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class ObserverService:IDataAccessServiceContract.IObserverService
    {
        #region IObserverService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string, while writes use the Selretec connection
        /// string.
        /// </summary>
        public List<Observer> Get(Observer observer)
        {
            var iObserverDAL = (IObserverDAL)ServiceLocator.GetInstance(typeof(IObserverDAL));
            iObserverDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iObserverDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iObserverDAL.Get(observer);
            return results;
        }

        public Observer Insert(Observer observer)
        {
            var iObserverDAL = (IObserverDAL)ServiceLocator.GetInstance(typeof(IObserverDAL));
            iObserverDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iObserverDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // The record gets the current UTC time as its creation date, which replaces any value
            // the caller set.
            observer.CreatedDate = DateTime.UtcNow;
            var result = iObserverDAL.Insert(observer);
            return result;
        }

        public Observer Update(Observer observer)
        {
            var iObserverDAL = (IObserverDAL)ServiceLocator.GetInstance(typeof(IObserverDAL));
            iObserverDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iObserverDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Unlike Insert, no UpdatedDate is assigned here, so the record reaches the DAL with
            // whatever timestamps the caller supplied.
            var result = iObserverDAL.Update(observer);
            return result;
        }

        public Observer Delete(Observer observer)
        {
            var iObserverDAL = (IObserverDAL)ServiceLocator.GetInstance(typeof(IObserverDAL));
            iObserverDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iObserverDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iObserverDAL.Delete(observer);
            return result;
        }

        #endregion
    }
}
