/*
 * Sends user localization metadata requests to the IUserLocalizationMetaDataService that
 * ServiceLocator supplies. Each of the four methods carries out its own lookup, sets the service's
 * User to the caller's UserIdentity, and calls the same-named operation with the metadata DTO.
 * What the service returns is handed straight back: a List<UserLocalizationMetaData> from Get and
 * a single item from Insert, Update and Delete. No state is stored in the class between calls.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class UserLocalizationMetaDataDALProxy
    {
        public static List<UserLocalizationMetaData> Get(UserLocalizationMetaData userLocalizationMetaData, UserIdentity user)
        {
            // The explicit cast throws InvalidCastException if the resolved object is not an
            // IUserLocalizationMetaDataService.
            IUserLocalizationMetaDataService userLocalizationMetaDataService = (IUserLocalizationMetaDataService)ServiceLocator.GetInstance(typeof(IUserLocalizationMetaDataService));
            userLocalizationMetaDataService.User = user;
            return userLocalizationMetaDataService.Get(userLocalizationMetaData);
        }

        public static UserLocalizationMetaData Insert(UserLocalizationMetaData userLocalizationMetaData, UserIdentity user)
        {
            IUserLocalizationMetaDataService userLocalizationMetaDataService = (IUserLocalizationMetaDataService)ServiceLocator.GetInstance(typeof(IUserLocalizationMetaDataService));
            userLocalizationMetaDataService.User = user;
            return userLocalizationMetaDataService.Insert(userLocalizationMetaData);
        }

        public static UserLocalizationMetaData Update(UserLocalizationMetaData userLocalizationMetaData, UserIdentity user)
        {
            IUserLocalizationMetaDataService userLocalizationMetaDataService = (IUserLocalizationMetaDataService)ServiceLocator.GetInstance(typeof(IUserLocalizationMetaDataService));
            userLocalizationMetaDataService.User = user;
            return userLocalizationMetaDataService.Update(userLocalizationMetaData);
        }

        public static UserLocalizationMetaData Delete(UserLocalizationMetaData userLocalizationMetaData, UserIdentity user)
        {
            IUserLocalizationMetaDataService userLocalizationMetaDataService = (IUserLocalizationMetaDataService)ServiceLocator.GetInstance(typeof(IUserLocalizationMetaDataService));
            // If the lookup yields null, this assignment throws NullReferenceException before
            // Delete is reached.
            userLocalizationMetaDataService.User = user;
            return userLocalizationMetaDataService.Delete(userLocalizationMetaData);
        }
    }
}
