/*
 * Specular component records are handled by an ISpecularComponentDAL resolved through
 * ServiceLocator. Every method resolves the DAL, assigns its ConnectionString and Provider, and
 * returns whatever the matching DAL call returns. Insert and Update write CreatedDate and
 * UpdatedDate from DateTime.UtcNow before delegating. Get and Delete pass the argument through
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;

namespace Selretec.DataAccessCore
{
    public class SpecularComponentService:IDataAccessServiceContract.ISpecularComponentService
    {
        #region ISpecularComponentService Members

        public UserIdentity User { get; set; }

        /// <summary>
        /// Reads go through the storage connection string, but insert, update and delete go through
        /// the Selretec connection string.
        /// </summary>
        public List<SpecularComponent> Get(SpecularComponent specularComponent)
        {
            // The explicit cast throws InvalidCastException if the located object does not
            // implement ISpecularComponentDAL. A null result fails with NullReferenceException on
            // the next assignment.
            var iSpecularComponentDAL = (ISpecularComponentDAL)ServiceLocator.GetInstance(typeof(ISpecularComponentDAL));
            iSpecularComponentDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The dialect comes from the Selretec provider setting even though this read uses the
            // storage connection string.
            iSpecularComponentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var results = iSpecularComponentDAL.Get(specularComponent);
            return results;
        }

        public SpecularComponent Insert(SpecularComponent specularComponent)
        {
            var iSpecularComponentDAL = (ISpecularComponentDAL)ServiceLocator.GetInstance(typeof(ISpecularComponentDAL));
            iSpecularComponentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iSpecularComponentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // The caller's CreatedDate is overwritten, so the DAL sees the UTC time of this
            // insert.
            specularComponent.CreatedDate = DateTime.UtcNow;
            var result = iSpecularComponentDAL.Insert(specularComponent);
            return result;
        }

        public SpecularComponent Update(SpecularComponent specularComponent)
        {
            var iSpecularComponentDAL = (ISpecularComponentDAL)ServiceLocator.GetInstance(typeof(ISpecularComponentDAL));
            iSpecularComponentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iSpecularComponentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Only UpdatedDate is refreshed, and CreatedDate goes to the DAL as received.
            specularComponent.UpdatedDate = DateTime.UtcNow;
            var result = iSpecularComponentDAL.Update(specularComponent);
            return result;
        }

        public SpecularComponent Delete(SpecularComponent specularComponent)
        {
            var iSpecularComponentDAL = (ISpecularComponentDAL)ServiceLocator.GetInstance(typeof(ISpecularComponentDAL));
            iSpecularComponentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iSpecularComponentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // A delete sets no timestamp and returns whatever object the DAL gives back.
            var result = iSpecularComponentDAL.Delete(specularComponent);
            return result;
        }

        #endregion
    }
}
