/*
 * Handles Illuminant records by delegating each operation to an IIlluminantDAL fetched from
 * ServiceLocator. The service keeps no DAL or connection between calls. Every method assigns
 * ConnectionString and Provider on the fetched DAL before invoking it. Insert and Update set the
 * matching audit date in UTC first. The DAL's result is returned without further processing.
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
    public class IlluminantService : IIlluminantService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<Illuminant> Get(Illuminant illuminant)
        {
            // A failed lookup or cast here surfaces directly to the caller, since nothing catches
            // exceptions.
            IIlluminantDAL iIlluminantDAL = (IIlluminantDAL)ServiceLocator.GetInstance(typeof(IIlluminantDAL));
            // Get uses the storage connection string, while the write methods use the Selretec
            // connection string.
            iIlluminantDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The provider is always the Selretec provider, regardless of which connection string
            // was chosen above.
            iIlluminantDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<Illuminant> ret = iIlluminantDAL.Get(illuminant);
            return ret;
        }
        public Illuminant Insert(Illuminant illuminant)
        {
            IIlluminantDAL iIlluminantDAL = (IIlluminantDAL)ServiceLocator.GetInstance(typeof(IIlluminantDAL));
            iIlluminantDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iIlluminantDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // CreatedDate is set from DateTime.UtcNow, overriding any caller value.
            illuminant.CreatedDate = DateTime.UtcNow;
            Illuminant ret = iIlluminantDAL.Insert(illuminant);
            return ret;
        }
        public Illuminant Update(Illuminant illuminant)
        {
            IIlluminantDAL iIlluminantDAL = (IIlluminantDAL)ServiceLocator.GetInstance(typeof(IIlluminantDAL));
            iIlluminantDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iIlluminantDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Update stamps UpdatedDate only; CreatedDate stays as supplied.
            illuminant.UpdatedDate = DateTime.UtcNow;
            Illuminant ret = iIlluminantDAL.Update(illuminant);
            return ret;
        }
        public Illuminant Delete(Illuminant illuminant)
        {
            // Delete uses the write connection string and stamps no date.
            IIlluminantDAL iIlluminantDAL = (IIlluminantDAL)ServiceLocator.GetInstance(typeof(IIlluminantDAL));
            iIlluminantDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iIlluminantDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            Illuminant ret = iIlluminantDAL.Delete(illuminant);
            return ret;
        }
        #endregion  
    }
}
