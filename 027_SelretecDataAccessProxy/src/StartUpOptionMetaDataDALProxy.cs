/*
 * Passes start-up option metadata reads and writes through to the IStartUpOptionMetaDataService
 * found via ServiceLocator. Each of the four methods resolves that service on the spot, gives it
 * the supplied UserIdentity through its User property, and then calls the matching operation with
 * the metadata DTO. The return value is passed back as received, with Get producing a list and
 * Insert, Update and Delete one StartUpOptionMetaData each.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class StartUpOptionMetaDataDALProxy
    {
        public static List<StartUpOptionMetaData> Get(StartUpOptionMetaData startUpOptionMetaData, UserIdentity user)
        {
            // An InvalidCastException is raised here if the located object does not implement
            // IStartUpOptionMetaDataService.
            IStartUpOptionMetaDataService startUpOptionMetaDataService = (IStartUpOptionMetaDataService)ServiceLocator.GetInstance(typeof(IStartUpOptionMetaDataService));
            startUpOptionMetaDataService.User = user;
            // The DTO passed to Get serves as the query argument; the proxy forwards it without
            // inspecting it.
            return startUpOptionMetaDataService.Get(startUpOptionMetaData);
        }

        public static StartUpOptionMetaData Insert(StartUpOptionMetaData startUpOptionMetaData, UserIdentity user)
        {
            IStartUpOptionMetaDataService startUpOptionMetaDataService = (IStartUpOptionMetaDataService)ServiceLocator.GetInstance(typeof(IStartUpOptionMetaDataService));
            startUpOptionMetaDataService.User = user;
            return startUpOptionMetaDataService.Insert(startUpOptionMetaData);
        }

        public static StartUpOptionMetaData Update(StartUpOptionMetaData startUpOptionMetaData, UserIdentity user)
        {
            IStartUpOptionMetaDataService startUpOptionMetaDataService = (IStartUpOptionMetaDataService)ServiceLocator.GetInstance(typeof(IStartUpOptionMetaDataService));
            startUpOptionMetaDataService.User = user;
            return startUpOptionMetaDataService.Update(startUpOptionMetaData);
        }

        public static StartUpOptionMetaData Delete(StartUpOptionMetaData startUpOptionMetaData, UserIdentity user)
        {
            IStartUpOptionMetaDataService startUpOptionMetaDataService = (IStartUpOptionMetaDataService)ServiceLocator.GetInstance(typeof(IStartUpOptionMetaDataService));
            startUpOptionMetaDataService.User = user;
            return startUpOptionMetaDataService.Delete(startUpOptionMetaData);
        }
    }
}
