/*
 * Instrument sync records are read and written through an IInstrumentSyncDAL resolved from
 * ServiceLocator. Each method resolves the DAL, sets its ConnectionString and Provider, may stamp
 * a timestamp on the record, and returns the DAL's result as it is. Inserts set CreatedDate and
 * updates set UpdatedDate from DateTime.UtcNow, so these times are UTC. Delete passes the record
 * through without changing it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class InstrumentSyncService:IDataAccessServiceContract.IInstrumentSyncService
    {
        #region IInstrumentSyncService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads use the storage connection string from configuration, while writes use the
        /// Selretec connection string.
        /// </summary>
        public List<InstrumentSync> Get(InstrumentSync instrumentSync)
        {
            // ConnectionString and Provider are set on every call. Each operation therefore picks
            // its own target database and does not depend on any state the located instance
            // already carries.
            var iInstrumentSyncDAL = (IInstrumentSyncDAL)ServiceLocator.GetInstance(typeof(IInstrumentSyncDAL));
            iInstrumentSyncDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iInstrumentSyncDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iInstrumentSyncDAL.Get(instrumentSync);
            return results;
        }

        public InstrumentSync Insert(InstrumentSync instrumentSync)
        {
            var iInstrumentSyncDAL = (IInstrumentSyncDAL)ServiceLocator.GetInstance(typeof(IInstrumentSyncDAL));
            iInstrumentSyncDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentSyncDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // This is set after the DAL is configured and before Insert, so the record given to
            // the DAL carries the current UTC creation time. Any CreatedDate the caller supplied
            // is overwritten.
            instrumentSync.CreatedDate = DateTime.UtcNow;
            var result = iInstrumentSyncDAL.Insert(instrumentSync);
            return result;
        }

        public InstrumentSync Update(InstrumentSync instrumentSync)
        {
            var iInstrumentSyncDAL = (IInstrumentSyncDAL)ServiceLocator.GetInstance(typeof(IInstrumentSyncDAL));
            iInstrumentSyncDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentSyncDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any UpdatedDate from the caller is replaced with the current UTC time, and
            // CreatedDate is left as received.
            instrumentSync.UpdatedDate = DateTime.UtcNow;
            var result = iInstrumentSyncDAL.Update(instrumentSync);
            return result;
        }

        public InstrumentSync Delete(InstrumentSync instrumentSync)
        {
            var iInstrumentSyncDAL = (IInstrumentSyncDAL)ServiceLocator.GetInstance(typeof(IInstrumentSyncDAL));
            iInstrumentSyncDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentSyncDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var result = iInstrumentSyncDAL.Delete(instrumentSync);
            return result;
        }

        #endregion
    }
}
