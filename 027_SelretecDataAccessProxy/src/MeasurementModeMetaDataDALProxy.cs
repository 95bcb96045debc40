/*
 * Routes MeasurementModeMetaData lookups and changes to the IMeasurementModeMetaDataService
 * implementation registered in ServiceLocator's container. Each method gets its own transient
 * service instance, stamps it with the given UserIdentity, and returns the service result with no
 * further processing. The four methods share no state, so they can be called in any order.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Holds no fields; every method is static and self-contained.
    /// </summary>
    public class MeasurementModeMetaDataDALProxy
    {
        #region MeasurementModeMetaData

        /// <summary>
        /// Gets an existing MeasurementModeMetaData
        /// </summary>
        /// <param name="measurementModeMetaDataObj">MeasurementModeMetaData</param>
        /// <returns>measurementModeMetaData</returns>
        public static List<MeasurementModeMetaData> Get(MeasurementModeMetaData measurementModeMetaData, UserIdentity user)
        {
            // Resolving inside the method, rather than caching a service, keeps the User
            // assignment below tied to this one call.
            IMeasurementModeMetaDataService measurementModeMetaDataService = (IMeasurementModeMetaDataService)ServiceLocator.GetInstance(typeof(IMeasurementModeMetaDataService));
            measurementModeMetaDataService.User = user;
            // The result is a List, so an empty list and a single match are both possible outcomes
            // of the service.
            return measurementModeMetaDataService.Get(measurementModeMetaData);
        }

        /// <summary>
        /// Add's a new MeasurementModeMetaData
        /// </summary>
        /// <param name="measurementModeMetaDataObj">MeasurementModeMetaData</param>
        /// <returns>Added MeasurementModeMetaData</returns>
        public static MeasurementModeMetaData Insert(MeasurementModeMetaData measurementModeMetaData, UserIdentity user)
        {
            IMeasurementModeMetaDataService measurementModeMetaDataService = (IMeasurementModeMetaDataService)ServiceLocator.GetInstance(typeof(IMeasurementModeMetaDataService));
            measurementModeMetaDataService.User = user;
            // The added object comes from the service and may carry values the service filled in,
            // so callers should use it rather than their input.
            return measurementModeMetaDataService.Insert(measurementModeMetaData);
        }

        /// <summary>
        /// Updates an existing MeasurementModeMetaData
        /// </summary>
        /// <param name="measurementModeMetaDataObj">MeasurementModeMetaData</param>
        /// <returns>Updated MeasurementModeMetaData</returns>
        public static MeasurementModeMetaData Update(MeasurementModeMetaData measurementModeMetaData, UserIdentity user)
        {
            IMeasurementModeMetaDataService measurementModeMetaDataService = (IMeasurementModeMetaDataService)ServiceLocator.GetInstance(typeof(IMeasurementModeMetaDataService));
            measurementModeMetaDataService.User = user;
            return measurementModeMetaDataService.Update(measurementModeMetaData);
        }

        /// <summary>
        /// Deletes an existing MeasurementModeMetaData
        /// </summary>
        /// <param name="measurementModeMetaDataObj">MeasurementModeMetaData</param>
        /// <returns>Deleted MeasurementModeMetaData</returns>
        public static MeasurementModeMetaData Delete(MeasurementModeMetaData measurementModeMetaData, UserIdentity user)
        {
            IMeasurementModeMetaDataService measurementModeMetaDataService = (IMeasurementModeMetaDataService)ServiceLocator.GetInstance(typeof(IMeasurementModeMetaDataService));
            // A null user or argument is forwarded as is; no check happens in this proxy.
            measurementModeMetaDataService.User = user;
            return measurementModeMetaDataService.Delete(measurementModeMetaData);
        }



        #endregion


    }
}
