/*
 * Passes InstrumentList records to and from an IInstrumentListDAL obtained from ServiceLocator.
 * Every method resolves the DAL and sets its connection string and provider. Insert and Update add
 * a UTC audit stamp. The method then calls the matching DAL operation and hands back its result
 * unchanged. No exception is caught, so DAL errors propagate.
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
    public class InstrumentListService : IInstrumentListService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<InstrumentList> Get(InstrumentList instrumentList)
        {
            // The resolved object is cast to IInstrumentListDAL. A registration of another type
            // throws InvalidCastException here.
            IInstrumentListDAL iInstrumentListDAL = (IInstrumentListDAL)ServiceLocator.GetInstance(typeof(IInstrumentListDAL));
            // Reads use the storage connection string, whereas writes use the Selretec connection
            // string.
            iInstrumentListDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // All four methods take the provider from the Selretec setting; only Get's connection
            // string comes from storage configuration.
            iInstrumentListDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<InstrumentList> ret = iInstrumentListDAL.Get(instrumentList);
            return ret;
        }
        public InstrumentList Insert(InstrumentList instrumentList)
        {
            IInstrumentListDAL iInstrumentListDAL = (IInstrumentListDAL)ServiceLocator.GetInstance(typeof(IInstrumentListDAL));
            iInstrumentListDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentListDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // CreatedDate is replaced with DateTime.UtcNow on every insert.
            instrumentList.CreatedDate = DateTime.UtcNow;
            InstrumentList ret = iInstrumentListDAL.Insert(instrumentList);
            return ret;
        }
        public InstrumentList Update(InstrumentList instrumentList)
        {
            IInstrumentListDAL iInstrumentListDAL = (IInstrumentListDAL)ServiceLocator.GetInstance(typeof(IInstrumentListDAL));
            iInstrumentListDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentListDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Update stamps UpdatedDate and does not touch CreatedDate.
            instrumentList.UpdatedDate = DateTime.UtcNow;
            InstrumentList ret = iInstrumentListDAL.Update(instrumentList);
            return ret;
        }
        public InstrumentList Delete(InstrumentList instrumentList)
        {
            // Delete performs no stamping and returns the DAL's result.
            IInstrumentListDAL iInstrumentListDAL = (IInstrumentListDAL)ServiceLocator.GetInstance(typeof(IInstrumentListDAL));
            iInstrumentListDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iInstrumentListDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            InstrumentList ret = iInstrumentListDAL.Delete(instrumentList);
            return ret;
        }
        #endregion  
    }
}
