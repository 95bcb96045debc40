/*
 * Routes DensityWhiteReference reads and writes through an IDensityWhiteReferenceDAL resolved from
 * ServiceLocator. The four methods share a fixed order: obtain the DAL, set ConnectionString and
 * Provider, adjust the record where needed, and call the DAL. The service adds UTC creation and
 * update stamps. The list or record the DAL returns is passed back untouched, with no null checks.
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
    public class DensityWhiteReferenceService : IDensityWhiteReferenceService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<DensityWhiteReference> Get(DensityWhiteReference densityWhiteReference)
        {
            // The DAL instance is looked up per call; none is cached in the service.
            IDensityWhiteReferenceDAL iDensityWhiteReferenceDAL = (IDensityWhiteReferenceDAL)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceDAL));
            // Get reads through the storage connection string, unlike the write methods, which use
            // the Selretec connection string.
            iDensityWhiteReferenceDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The provider setting is the Selretec one in every method, including this read.
            iDensityWhiteReferenceDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<DensityWhiteReference> ret = iDensityWhiteReferenceDAL.Get(densityWhiteReference);
            return ret;
        }
        public DensityWhiteReference Insert(DensityWhiteReference densityWhiteReference)
        {
            IDensityWhiteReferenceDAL iDensityWhiteReferenceDAL = (IDensityWhiteReferenceDAL)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceDAL));
            iDensityWhiteReferenceDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDensityWhiteReferenceDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Insert replaces CreatedDate with the current UTC time before the DAL sees the
            // record.
            densityWhiteReference.CreatedDate = DateTime.UtcNow;
            DensityWhiteReference ret = iDensityWhiteReferenceDAL.Insert(densityWhiteReference);
            return ret;
        }
        public DensityWhiteReference Update(DensityWhiteReference densityWhiteReference)
        {
            IDensityWhiteReferenceDAL iDensityWhiteReferenceDAL = (IDensityWhiteReferenceDAL)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceDAL));
            iDensityWhiteReferenceDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDensityWhiteReferenceDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // UpdatedDate gets the current UTC time; CreatedDate is passed on as received.
            densityWhiteReference.UpdatedDate = DateTime.UtcNow;
            DensityWhiteReference ret = iDensityWhiteReferenceDAL.Update(densityWhiteReference);
            return ret;
        }
        public DensityWhiteReference Delete(DensityWhiteReference densityWhiteReference)
        {
            // Delete forwards the record unchanged after configuring the DAL connection.
            IDensityWhiteReferenceDAL iDensityWhiteReferenceDAL = (IDensityWhiteReferenceDAL)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceDAL));
            iDensityWhiteReferenceDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iDensityWhiteReferenceDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            DensityWhiteReference ret = iDensityWhiteReferenceDAL.Delete(densityWhiteReference);
            return ret;
        }
        #endregion  
    }
}
