/*
 * Passes ObserverIlluminantMetaData operations through to the IObserverIlluminantMetaDataService
 * implementation loaded into ServiceLocator's container. Each of the four methods resolves a
 * service, assigns the supplied UserIdentity, and returns whatever the service returns. The proxy
 * keeps no state and adds no validation, so null inputs and service exceptions pass straight
 * through.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Static facade; the data access assembly that backs it is chosen by configuration when
    /// ServiceLocator first loads its container.
    /// </summary>
    public class ObserverIlluminantMetaDataDALProxy
    {
        #region ObserverIlluminantMetaData

        /// <summary>
        /// Gets an existing ObserverIlluminantMetaData
        /// </summary>
        /// <param name="observerIlluminantMetaDataObj">ObserverIlluminantMetaData</param>
        /// <returns>observerIlluminantMetaData</returns>
        public static List<ObserverIlluminantMetaData> Get(ObserverIlluminantMetaData observerIlluminantMetaData, UserIdentity user)
        {
            // The cast assumes the registration maps this interface to a matching type; a mismatch
            // throws InvalidCastException at this point.
            IObserverIlluminantMetaDataService observerIlluminantMetaDataService = (IObserverIlluminantMetaDataService)ServiceLocator.GetInstance(typeof(IObserverIlluminantMetaDataService));
            // User must be assigned before the operation call, because the call below runs on this
            // same instance.
            observerIlluminantMetaDataService.User = user;
            // Get returns a list of entries, whereas Insert, Update and Delete each return one
            // object.
            return observerIlluminantMetaDataService.Get(observerIlluminantMetaData);
        }

        /// <summary>
        /// Add's a new ObserverIlluminantMetaData
        /// </summary>
        /// <param name="observerIlluminantMetaDataObj">ObserverIlluminantMetaData</param>
        /// <returns>Added ObserverIlluminantMetaData</returns>
        public static ObserverIlluminantMetaData Insert(ObserverIlluminantMetaData observerIlluminantMetaData, UserIdentity user)
        {
            IObserverIlluminantMetaDataService observerIlluminantMetaDataService = (IObserverIlluminantMetaDataService)ServiceLocator.GetInstance(typeof(IObserverIlluminantMetaDataService));
            observerIlluminantMetaDataService.User = user;
            return observerIlluminantMetaDataService.Insert(observerIlluminantMetaData);
        }

        /// <summary>
        /// Updates an existing ObserverIlluminantMetaData
        /// </summary>
        /// <param name="observerIlluminantMetaDataObj">ObserverIlluminantMetaData</param>
        /// <returns>Updated ObserverIlluminantMetaData</returns>
        public static ObserverIlluminantMetaData Update(ObserverIlluminantMetaData observerIlluminantMetaData, UserIdentity user)
        {
            IObserverIlluminantMetaDataService observerIlluminantMetaDataService = (IObserverIlluminantMetaDataService)ServiceLocator.GetInstance(typeof(IObserverIlluminantMetaDataService));
            observerIlluminantMetaDataService.User = user;
            // Returns the service's object rather than the argument, so the caller sees the state
            // the service reports after the update.
            return observerIlluminantMetaDataService.Update(observerIlluminantMetaData);
        }

        /// <summary>
        /// Deletes an existing  ObserverIlluminantMetaData
        /// </summary>
        /// <param name="observerIlluminantMetaDataObj">ObserverIlluminantMetaData</param>
        /// <returns>Deleted  ObserverIlluminantMetaData</returns>
        public static ObserverIlluminantMetaData Delete(ObserverIlluminantMetaData observerIlluminantMetaData, UserIdentity user)
        {
            IObserverIlluminantMetaDataService observerIlluminantMetaDataService = (IObserverIlluminantMetaDataService)ServiceLocator.GetInstance(typeof(IObserverIlluminantMetaDataService));
            observerIlluminantMetaDataService.User = user;
            return observerIlluminantMetaDataService.Delete(observerIlluminantMetaData);
        }



        #endregion


    }
}
