/*
 * Parity records are read and written through an IParityDAL resolved from ServiceLocator. Each
 * method sets the DAL's ConnectionString and Provider, then calls the matching DAL operation and
 * returns its result directly. Insert stamps CreatedDate and Update stamps UpdatedDate from
 * DateTime.UtcNow, so stored times are UTC. Get and Delete leave the argument unchanged.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class ParityService:IDataAccessServiceContract.IParityService
    {
        #region IParityService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string, while writes use the Selretec connection
        /// string.
        /// </summary>
        public List<Parity> Get(Parity parity)
        {
            var iParityDAL = (IParityDAL)ServiceLocator.GetInstance(typeof(IParityDAL));
            iParityDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iParityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iParityDAL.Get(parity);           
            return results;
        }

        public Parity Insert(Parity parity)
        {
            var iParityDAL = (IParityDAL)ServiceLocator.GetInstance(typeof(IParityDAL));
            iParityDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iParityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // The DAL receives the current UTC time as the creation date, which replaces any value
            // the caller set.
            parity.CreatedDate = DateTime.UtcNow;
            var result = iParityDAL.Insert(parity);
            return result;
        }

        public Parity Update(Parity parity)
        {
            var iParityDAL = (IParityDAL)ServiceLocator.GetInstance(typeof(IParityDAL));
            iParityDAL.ConnectionString = Helper.GetSelretecConnectionString();
            // Here the timestamp is set between the ConnectionString and Provider assignments.
            // Neither assignment reads the record, so the position does not matter as long as it
            // stays before Update.
            parity.UpdatedDate = DateTime.UtcNow;
            iParityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iParityDAL.Update(parity);
            return result;
        }

        public Parity Delete(Parity parity)
        {
            var iParityDAL = (IParityDAL)ServiceLocator.GetInstance(typeof(IParityDAL));
            iParityDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iParityDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());            
            var result = iParityDAL.Delete(parity);
            return result;
        }

        #endregion
    }
}
