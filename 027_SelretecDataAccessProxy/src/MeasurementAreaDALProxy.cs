/*
 * Exposes static data-access calls for MeasurementArea that delegate to the registered
 * IMeasurementAreaService. Each call resolves the service through ServiceLocator, casts it to the
 * interface, records the caller's identity in User and then runs the matching service operation.
 * The DTO and the result pass through without change. No exception handling or validation happens
 * in this layer.
 */
using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    public class MeasurementAreaDALProxy
    {
        /// <summary>
        /// Get measurement area
        /// </summary>
        /// <param name="measurementArea">measurementArea</param>
        /// <param name="user">user</param>
        /// <returns>List of measurement area</returns> 
        public static List<MeasurementArea> Get(MeasurementArea measurementArea, UserIdentity user=null)
        {
            IMeasurementAreaService measurementAreaService; 
            // The lookup is repeated per call, so the proxy never keeps a service reference
            // between calls. The cast throws InvalidCastException if the registered object is of
            // another type.
            measurementAreaService = (IMeasurementAreaService)ServiceLocator.GetInstance(typeof(IMeasurementAreaService));
            // User must be set before the operation below. It is null whenever the caller leaves
            // the optional argument out.
            measurementAreaService.User = user;
            // The service's list is returned directly, including the case where it is empty.
            return measurementAreaService.Get(measurementArea);
        }

        /// <summary>
        /// Insert measurement area
        /// </summary>
        /// <param name="measurementArea">measurementArea</param>
        /// <param name="user">user</param>
        /// <returns>measurement area</returns> 
        public static MeasurementArea Insert(MeasurementArea measurementArea, UserIdentity user=null)
        {
            IMeasurementAreaService measurementAreaService; 
            measurementAreaService = (IMeasurementAreaService)ServiceLocator.GetInstance(typeof(IMeasurementAreaService));
            measurementAreaService.User = user;
            // The return value comes from the service, not from the argument.
            return measurementAreaService.Insert(measurementArea);
        }

        /// <summary>
        /// Update measurement area
        /// </summary>
        /// <param name="measurementArea">measurementArea</param>
        /// <param name="user">user</param>
        /// <returns>measurement area</returns>  
        public static MeasurementArea Update(MeasurementArea measurementArea, UserIdentity user=null)
        {
            IMeasurementAreaService measurementAreaService; 
            measurementAreaService = (IMeasurementAreaService)ServiceLocator.GetInstance(typeof(IMeasurementAreaService));
            measurementAreaService.User = user;
            return measurementAreaService.Update(measurementArea);
        }

        /// <summary>
        /// Delete measurement area
        /// </summary>
        /// <param name="measurementArea">measurementArea</param>
        /// <param name="user">user</param>
        /// <returns>measurement area</returns>
        public static MeasurementArea Delete(MeasurementArea measurementArea, UserIdentity user=null)
        {
            IMeasurementAreaService measurementAreaService; 
            measurementAreaService = (IMeasurementAreaService)ServiceLocator.GetInstance(typeof(IMeasurementAreaService));
            measurementAreaService.User = user;
            // The result of the service's Delete is passed back unchanged.
            return measurementAreaService.Delete(measurementArea);
        } 
    } 
}
