/*
 * Forwards DataLength lookups and writes to an IDataLengthDAL obtained from ServiceLocator. Every
 * method follows the same sequence: resolve the DAL, assign ConnectionString and Provider,
 * optionally stamp a date on the argument, then call the matching DAL method and return its result
 * unchanged. The service holds no state of its own, has no validation, and does not handle any
 * exceptions.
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
    public class DataLengthService : IDataLengthService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<DataLength> Get(DataLength dataLength)
        {
            // The DAL is fetched inside each method rather than held in a field. Its
            // ConnectionString and Provider must therefore be assigned again on every call, before
            // the DAL method runs.
            IDataLengthDAL iDataLengthDAL = (IDataLengthDAL)ServiceLocator.GetInstance(typeof(IDataLengthDAL));
            // Reads use the storage connection string from ConfigurationHelper, while insert,
            // update and delete use Helper.GetSelretecConnectionString; the two sources are
            // configured separately.
            iDataLengthDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            iDataLengthDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<DataLength> ret = iDataLengthDAL.Get(dataLength);
            return ret;
        }
        public DataLength Insert(DataLength dataLength)
        {
            IDataLengthDAL iDataLengthDAL = (IDataLengthDAL)ServiceLocator.GetInstance(typeof(IDataLengthDAL));
            iDataLengthDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDataLengthDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // CreatedDate is overwritten with DateTime.UtcNow, so it holds UTC time whatever value
            // arrived.
            dataLength.CreatedDate = DateTime.UtcNow;
            DataLength ret = iDataLengthDAL.Insert(dataLength);
            return ret;
        }
        public DataLength Update(DataLength dataLength)
        {
            IDataLengthDAL iDataLengthDAL = (IDataLengthDAL)ServiceLocator.GetInstance(typeof(IDataLengthDAL));
            iDataLengthDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDataLengthDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Only UpdatedDate is stamped on update; CreatedDate stays as given.
            dataLength.UpdatedDate = DateTime.UtcNow;
            DataLength ret = iDataLengthDAL.Update(dataLength);
            return ret;
        }
        public DataLength Delete(DataLength dataLength)
        {
            // Delete stamps no date and passes the record straight to the DAL.
            IDataLengthDAL iDataLengthDAL = (IDataLengthDAL)ServiceLocator.GetInstance(typeof(IDataLengthDAL));
            iDataLengthDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDataLengthDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            DataLength ret = iDataLengthDAL.Delete(dataLength);
            return ret;
        }
        #endregion  
    }
}
