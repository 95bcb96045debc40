/*
 * Passes AutoNameMetaData reads and writes to the IAutoNameMetaDataService implementation loaded
 * by ServiceLocator. Each of the four methods resolves a service, assigns the supplied
 * UserIdentity to it and returns the service's result, with no validation or mapping of its own.
 * Unlike the agent proxy, the user argument has no default and must be passed, but null is not
 * rejected.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Holds no state, so calls are independent; any locking needed to build the container happens
    /// inside ServiceLocator.
    /// </summary>
    public class AutoNameMetaDataDALProxy
    {
        #region AutoNameMetaData

        /// <summary>
        /// Gets an existing AutoNameMetaData
        /// </summary>
        /// <param name="autoNameMetaData">AutoNameMetaData</param>
        /// <returns>AutoNameMetaData</returns>
        public static List<AutoNameMetaData> Get(AutoNameMetaData autoNameMetaData, UserIdentity user)
        {
            // The cast assumes the registered implementation really implements
            // IAutoNameMetaDataService; if it does not, an InvalidCastException is thrown here.
            IAutoNameMetaDataService autoNameMetaDataService = (IAutoNameMetaDataService)ServiceLocator.GetInstance(typeof(IAutoNameMetaDataService));
            autoNameMetaDataService.User = user;
            // Get returns a list, so zero, one or several entries come back in one call. Insert,
            // Update and Delete each return a single object.
            return autoNameMetaDataService.Get(autoNameMetaData);
        }

        /// <summary>
        /// Add's a new AutoNameMetaData
        /// </summary>
        /// <param name="autoNameMetaData">AutoNameMetaData</param>
        /// <returns>Added AutoNameMetaData</returns>
        public static AutoNameMetaData Insert(AutoNameMetaData autoNameMetaData, UserIdentity user)
        {
            IAutoNameMetaDataService autoNameMetaDataService = (IAutoNameMetaDataService)ServiceLocator.GetInstance(typeof(IAutoNameMetaDataService));
            autoNameMetaDataService.User = user;
            return autoNameMetaDataService.Insert(autoNameMetaData);
        }

        /// <summary>
        /// Updates an existing AutoNameMetaData
        /// </summary>
        /// <param name="autoNameMetaData">AutoNameMetaData</param>
        /// <returns>Updated AutoNameMetaData</returns>
        public static AutoNameMetaData Update(AutoNameMetaData autoNameMetaData, UserIdentity user)
        {
            IAutoNameMetaDataService autoNameMetaDataService = (IAutoNameMetaDataService)ServiceLocator.GetInstance(typeof(IAutoNameMetaDataService));
            autoNameMetaDataService.User = user;
            return autoNameMetaDataService.Update(autoNameMetaData);
        }

        /// <summary>
        /// Deletes an existing AutoNameMetaData
        /// </summary>
        /// <param name="autoNameMetaData">AutoNameMetaData</param>
        /// <returns>Deleted AutoNameMetaData</returns>
        public static AutoNameMetaData Delete(AutoNameMetaData autoNameMetaData, UserIdentity user)
        {
            IAutoNameMetaDataService autoNameMetaDataService = (IAutoNameMetaDataService)ServiceLocator.GetInstance(typeof(IAutoNameMetaDataService));
            // A null argument is forwarded unchanged; any check on it is left to the service.
            autoNameMetaDataService.User = user;
            return autoNameMetaDataService.Delete(autoNameMetaData);
        }

        #endregion
    }
}
