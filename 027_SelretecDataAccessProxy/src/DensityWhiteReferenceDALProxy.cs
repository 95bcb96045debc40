/*
 * Forwards DensityWhiteReference reads and writes to the service registered for
 * IDensityWhiteReferenceService. Each static method locates that service through ServiceLocator,
 * casts it, sets User to the supplied identity and then calls Get, Insert, Update or Delete with
 * the DTO unchanged. Results flow back untouched, and exceptions from the locator, the cast or the
 * service are not caught here. Because User is written onto the located object just before use,
 * the identity must be set ahead of the operation in every method.
 */
using System.Collections.Generic; 
using Selretec.Rest.DTO; 
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
 
namespace Selretec.DataAccessProxy 
{ 
    public class DensityWhiteReferenceDALProxy
    {
        /// <summary>
        /// Get density white reference
        /// </summary>
        /// <param name="densityWhiteReference">densityWhiteReference</param>
        /// <param name="user">user</param>
        /// <returns>List of density white reference</returns> 
        public static List<DensityWhiteReference> Get(DensityWhiteReference densityWhiteReference, UserIdentity user=null)
        {
            IDensityWhiteReferenceService densityWhiteReferenceService; 
            // Resolved by interface type on every call. A registered object of another type makes
            // this cast throw InvalidCastException.
            densityWhiteReferenceService = (IDensityWhiteReferenceService)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceService));
            // The identity is attached before the service is invoked. Omitting the argument passes
            // null through to the service.
            densityWhiteReferenceService.User = user;
            // The DTO acts as the query argument, and the returned list is passed on without
            // filtering or null checks.
            return densityWhiteReferenceService.Get(densityWhiteReference);
        }

        /// <summary>
        /// Insert density white reference
        /// </summary>
        /// <param name="densityWhiteReference">densityWhiteReference</param>
        /// <param name="user">user</param>
        /// <returns>density white reference</returns> 
        public static DensityWhiteReference Insert(DensityWhiteReference densityWhiteReference, UserIdentity user=null)
        {
            IDensityWhiteReferenceService densityWhiteReferenceService; 
            densityWhiteReferenceService = (IDensityWhiteReferenceService)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceService));
            densityWhiteReferenceService.User = user;
            // The caller receives the service's returned object, which may differ from the
            // argument passed in.
            return densityWhiteReferenceService.Insert(densityWhiteReference);
        }

        /// <summary>
        /// Update density white reference
        /// </summary>
        /// <param name="densityWhiteReference">densityWhiteReference</param>
        /// <param name="user">user</param>
        /// <returns>density white reference</returns>  
        public static DensityWhiteReference Update(DensityWhiteReference densityWhiteReference, UserIdentity user=null)
        {
            IDensityWhiteReferenceService densityWhiteReferenceService; 
            densityWhiteReferenceService = (IDensityWhiteReferenceService)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceService));
            densityWhiteReferenceService.User = user;
            // The service decides what Update does with the DTO, and its result is returned as is.
            return densityWhiteReferenceService.Update(densityWhiteReference);
        }

        /// <summary>
        /// Delete density white reference
        /// </summary>
        /// <param name="densityWhiteReference">densityWhiteReference</param>
        /// <param name="user">user</param>
        /// <returns>density white reference</returns>
        public static DensityWhiteReference Delete(DensityWhiteReference densityWhiteReference, UserIdentity user=null)
        {
            IDensityWhiteReferenceService densityWhiteReferenceService; 
            densityWhiteReferenceService = (IDensityWhiteReferenceService)ServiceLocator.GetInstance(typeof(IDensityWhiteReferenceService));
            densityWhiteReferenceService.User = user;
            // Delete hands the DTO to the service and returns whatever the service gives back.
            return densityWhiteReferenceService.Delete(densityWhiteReference);
        } 
    } 
}
