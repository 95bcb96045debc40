namespace Selretec.DataAccessCore
{
    using System.Collections.Generic;
    using Selretec.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.ISelretecDAL;
    using Selretec.IDataAccessServiceContract;
    /// <summary>
    /// The class DataViewFieldMetaDataService is used for defining the different sp procedures calls against the database.
    /// This service is responsible for communication with DataViewFieldMetaDataSPDAL class.
    /// </summary>
    public class DataViewFieldMetaDataService : IDataViewFieldMetaDataService
    {
        /// <summary>
        /// Callers may set this, but no method in this class reads it.
        /// </summary>
        public UserIdentity User { get; set; }

        /// <summary>
        /// Method for SpGetAllDataViewFieldMetaData corresponding to DataViewFieldMetaData table.
        /// </summary>
        /// <param name=" dataViewFieldMetaData"> DataViewFieldMetaData entity contains all paramters and values list required to run
        /// sp - SpGetAllDataViewFieldMetaData corresponding to DataViewFieldMetaData table</param>
        /// <returns>DataViewFieldMetaDataObjects Returns DataViewFieldMetaData entity object.</returns>
        public List<DataViewFieldMetaData> Get(DataViewFieldMetaData dataViewFieldMetaData)
        {
            // Unlike the per-tenant services, this DAL comes from the plain locator and always
            // talks to the central database, whatever TenantId the argument carries.
            IDataViewFieldMetaDataDAL daoObj = (IDataViewFieldMetaDataDAL)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Get(dataViewFieldMetaData);
            return notifications;
        }

        /// <summary>
        /// Method for Insert corresponding to DataViewFieldMetaData table.
        /// </summary>
        /// <param name=" dataViewFieldMetaData"> DataViewFieldMetaData entity contains all paramters and values list required to run
        /// Insert corresponding to DataViewFieldMetaData table</param>
        /// <returns>DataViewFieldMetaData Returns DataViewFieldMetaData entity object.</returns>
        public DataViewFieldMetaData Insert(DataViewFieldMetaData dataViewFieldMetaData)
        {
            IDataViewFieldMetaDataDAL daoObj = (IDataViewFieldMetaDataDAL)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataDAL));
            // A missing Status defaults to true, so fields inserted without one are active. An
            // explicit false is kept as given.
            if (dataViewFieldMetaData.Status == null)
            {
                dataViewFieldMetaData.Status = true;
            }
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Insert(dataViewFieldMetaData);
            return notifications;
        }

        /// <summary>
        /// Method for Update corresponding to DataViewFieldMetaData table.
        /// </summary>
        /// <param name=" dataViewFieldMetaData"> DataViewFieldMetaData entity contains all paramters and values list required to run
        /// Update corresponding to DataViewFieldMetaData table</param>
        /// <returns>DataViewFieldMetaData Returns DataViewFieldMetaData entity object.</returns>
        public DataViewFieldMetaData Update(DataViewFieldMetaData dataViewFieldMetaData)
        {
            // Update passes Status through unchanged; a null here is not defaulted as it is on
            // insert.
            IDataViewFieldMetaDataDAL daoObj = (IDataViewFieldMetaDataDAL)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Update(dataViewFieldMetaData);
            return notifications;
        }

        /// <summary>
        /// Method for Delete corresponding to DataViewFieldMetaData table.
        /// </summary>
        /// <param name=" dataViewFieldMetaData"> DataViewFieldMetaData entity contains all paramters and values list required to run
        /// Delete corresponding to DataViewFieldMetaData table</param>
        /// <returns>DataViewFieldMetaData Returns DataViewFieldMetaData entity object.</returns>
        public DataViewFieldMetaData Delete(DataViewFieldMetaData dataViewFieldMetaData)
        {            
            // Delete uses the central store like every other method in this class.
            IDataViewFieldMetaDataDAL daoObj = (IDataViewFieldMetaDataDAL)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataDAL));
            daoObj.ConnectionString = Helper.GetSelretecConnectionString();
            daoObj.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var notifications = daoObj.Delete(dataViewFieldMetaData);
            return notifications;
        }
    }
}
