/*
 * Wraps IGeometryDAL for Geometry lookups, inserts, updates and deletes. Each method resolves the
 * DAL from ServiceLocator, points it at a connection string and provider, and forwards the
 * Geometry argument. Insert and Update first stamp CreatedDate or UpdatedDate with UTC time.
 * Results and exceptions from the DAL pass straight back to the caller.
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
    public class GeometryService : IGeometryService
    {
        public UserIdentity User { get; set; }
        #region Public Methods

        public List<Geometry> Get(Geometry geometry)
        {
            IGeometryDAL iGeometryDAL = (IGeometryDAL)ServiceLocator.GetInstance(typeof(IGeometryDAL));
            // Reads use the storage connection string; insert, update and delete use the Selretec
            // connection string.
            iGeometryDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
            // The provider comes from the Selretec setting here too, although the connection
            // string comes from storage configuration.
            iGeometryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            List<Geometry> ret = iGeometryDAL.Get(geometry);
            return ret;
        }
        public Geometry Insert(Geometry geometry)
        {
            IGeometryDAL iGeometryDAL = (IGeometryDAL)ServiceLocator.GetInstance(typeof(IGeometryDAL));
            iGeometryDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iGeometryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Any CreatedDate already on the object is overwritten with DateTime.UtcNow.
            geometry.CreatedDate = DateTime.UtcNow;
            Geometry ret = iGeometryDAL.Insert(geometry);
            return ret;
        }
        public Geometry Update(Geometry geometry)
        {
            IGeometryDAL iGeometryDAL = (IGeometryDAL)ServiceLocator.GetInstance(typeof(IGeometryDAL));
            iGeometryDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iGeometryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            // Only UpdatedDate is refreshed; CreatedDate keeps whatever value the caller sent.
            geometry.UpdatedDate = DateTime.UtcNow;
            Geometry ret = iGeometryDAL.Update(geometry);
            return ret;
        }
        public Geometry Delete(Geometry geometry)
        {
            // Delete applies no timestamp and returns whatever the DAL's Delete yields.
            IGeometryDAL iGeometryDAL = (IGeometryDAL)ServiceLocator.GetInstance(typeof(IGeometryDAL));
            iGeometryDAL.ConnectionString = Helper.GetSelretecConnectionString();
            iGeometryDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            Geometry ret = iGeometryDAL.Delete(geometry);
            return ret;
        }
        #endregion  
    }
}
