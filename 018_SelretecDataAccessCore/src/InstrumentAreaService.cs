/*
 * Forwards InstrumentArea get, insert, update and delete calls to an IInstrumentAreaDAL resolved
 * through ServiceLocator. Each method configures the DAL's ConnectionString and Provider before
 * calling it. Only Insert and Update touch the record, stamping CreatedDate or UpdatedDate with
 * UTC time. The service has no state besides the User property and performs no validation or error
 * handling.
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
    public class InstrumentAreaService : IInstrumentAreaService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<InstrumentArea> Get(InstrumentArea instrumentArea)
        {
            // The DAL is resolved inside each method. Its ConnectionString and Provider
            // assignments must precede the DAL call in every method.
            IInstrumentAreaDAL iInstrumentAreaDAL = (IInstrumentAreaDAL)ServiceLocator.GetInstance(typeof(IInstrumentAreaDAL));
            // Reads use the storage connection string from ConfigurationHelper; writes use
            // Helper.GetSelretecConnectionString.
            iInstrumentAreaDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // Provider is derived from GetSelretecProvider for reads as well as writes.
            iInstrumentAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<InstrumentArea> ret = iInstrumentAreaDAL.Get(instrumentArea);
            return ret;
        }
        public InstrumentArea Insert(InstrumentArea instrumentArea)
        {
            IInstrumentAreaDAL iInstrumentAreaDAL = (IInstrumentAreaDAL)ServiceLocator.GetInstance(typeof(IInstrumentAreaDAL));
            iInstrumentAreaDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Insert overwrites CreatedDate with the current UTC time.
            instrumentArea.CreatedDate = DateTime.UtcNow;
            InstrumentArea ret = iInstrumentAreaDAL.Insert(instrumentArea);
            return ret;
        }
        public InstrumentArea Update(InstrumentArea instrumentArea)
        {
            IInstrumentAreaDAL iInstrumentAreaDAL = (IInstrumentAreaDAL)ServiceLocator.GetInstance(typeof(IInstrumentAreaDAL));
            iInstrumentAreaDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // UpdatedDate is refreshed to UTC now; CreatedDate is left as the caller set it.
            instrumentArea.UpdatedDate = DateTime.UtcNow;
            InstrumentArea ret = iInstrumentAreaDAL.Update(instrumentArea);
            return ret;
        }
        public InstrumentArea Delete(InstrumentArea instrumentArea)
        {
            // Delete configures the DAL like the other writes, changes no field, and returns the
            // DAL's result.
            IInstrumentAreaDAL iInstrumentAreaDAL = (IInstrumentAreaDAL)ServiceLocator.GetInstance(typeof(IInstrumentAreaDAL));
            iInstrumentAreaDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentAreaDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            InstrumentArea ret = iInstrumentAreaDAL.Delete(instrumentArea);
            return ret;
        }
        #endregion  
    }
}
