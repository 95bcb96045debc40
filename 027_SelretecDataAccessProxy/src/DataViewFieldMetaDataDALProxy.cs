/*
 * Passes get, insert, update and delete requests for DataViewFieldMetaData records to the
 * IDataViewFieldMetaDataService that the ServiceLocator resolves. Every method takes the same
 * three steps: it resolves the service, assigns the caller's UserIdentity to the service's User
 * property, and then forwards the DTO and returns the service's result unchanged. The class has no
 * fields, so the only thing shared between calls is whatever the locator hands back.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class DataViewFieldMetaDataDALProxy
    {
        public static List<DataViewFieldMetaData> Get(DataViewFieldMetaData dataViewFieldMetaData, UserIdentity user)
        {
            // The cast throws InvalidCastException if the locator returns an object that does not
            // implement IDataViewFieldMetaDataService.
            IDataViewFieldMetaDataService service = (IDataViewFieldMetaDataService)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataService));
            service.User = user;
            return service.Get(dataViewFieldMetaData);
        }

        public static DataViewFieldMetaData Insert(DataViewFieldMetaData dataViewFieldMetaData, UserIdentity user)
        {
            IDataViewFieldMetaDataService service = (IDataViewFieldMetaDataService)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataService));
            service.User = user;
            return service.Insert(dataViewFieldMetaData);
        }

        public static DataViewFieldMetaData Update(DataViewFieldMetaData dataViewFieldMetaData, UserIdentity user)
        {
            IDataViewFieldMetaDataService service = (IDataViewFieldMetaDataService)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataService));
            service.User = user;
            return service.Update(dataViewFieldMetaData);
        }

        public static DataViewFieldMetaData Delete(DataViewFieldMetaData dataViewFieldMetaData, UserIdentity user)
        {
            IDataViewFieldMetaDataService service = (IDataViewFieldMetaDataService)ServiceLocator.GetInstance(typeof(IDataViewFieldMetaDataService));
            service.User = user;
            return service.Delete(dataViewFieldMetaData);
        }
    }
}
