/*
 * Delegates InstrumentSpeed reads and writes to an IInstrumentSpeedDAL resolved from
 * ServiceLocator. Each method sets the DAL's ConnectionString and Provider before the call. Insert
 * and Update first stamp CreatedDate or UpdatedDate with UTC time. The service keeps nothing
 * between calls, and its methods return exactly what the DAL returns.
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
    public class InstrumentSpeedService : IInstrumentSpeedService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<InstrumentSpeed> Get(InstrumentSpeed instrumentSpeed)
        {
            // A DAL is looked up on every call, so configuration is applied again each time
            // instead of being shared through a field.
            IInstrumentSpeedDAL iInstrumentSpeedDAL = (IInstrumentSpeedDAL)ServiceLocator.GetInstance(typeof(IInstrumentSpeedDAL));
            // Get uses the storage connection string; the other methods use the Selretec
            // connection string.
            iInstrumentSpeedDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The Selretec provider is used here too, independent of the storage connection string
            // chosen above.
            iInstrumentSpeedDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<InstrumentSpeed> ret = iInstrumentSpeedDAL.Get(instrumentSpeed);
            return ret;
        }
        public InstrumentSpeed Insert(InstrumentSpeed instrumentSpeed)
        {
            IInstrumentSpeedDAL iInstrumentSpeedDAL = (IInstrumentSpeedDAL)ServiceLocator.GetInstance(typeof(IInstrumentSpeedDAL));
            iInstrumentSpeedDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentSpeedDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any incoming CreatedDate is overwritten with the current UTC time.
            instrumentSpeed.CreatedDate = DateTime.UtcNow;
            InstrumentSpeed ret =  iInstrumentSpeedDAL.Insert(instrumentSpeed);
            return ret;
        }
        public InstrumentSpeed Update(InstrumentSpeed instrumentSpeed)
        {
            IInstrumentSpeedDAL iInstrumentSpeedDAL = (IInstrumentSpeedDAL)ServiceLocator.GetInstance(typeof(IInstrumentSpeedDAL));
            iInstrumentSpeedDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentSpeedDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Only UpdatedDate changes on update; CreatedDate is forwarded as the caller sent it.
            instrumentSpeed.UpdatedDate = DateTime.UtcNow;
            InstrumentSpeed ret =  iInstrumentSpeedDAL.Update(instrumentSpeed);
            return ret;
        }
        public InstrumentSpeed Delete(InstrumentSpeed instrumentSpeed)
        {
            // Delete configures the DAL the same way as Insert and Update but stamps no date.
            IInstrumentSpeedDAL iInstrumentSpeedDAL = (IInstrumentSpeedDAL)ServiceLocator.GetInstance(typeof(IInstrumentSpeedDAL));
            iInstrumentSpeedDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentSpeedDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            InstrumentSpeed ret =  iInstrumentSpeedDAL.Delete(instrumentSpeed);
            return ret;
        }
        #endregion  
    }
}
