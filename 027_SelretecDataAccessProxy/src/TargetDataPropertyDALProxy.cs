/*
 * Routes target-data-property requests to the ITargetDataPropertyService that ServiceLocator
 * provides. All four static methods repeat the same three steps: resolve the service, stamp the
 * caller's UserIdentity onto its User property, and call the corresponding service operation with
 * the DTO, returning its result unmodified. The class has no fields, so the methods are
 * independent of each other and of call order.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class TargetDataPropertyDALProxy
    {
        public static List<TargetDataProperty> Get(TargetDataProperty targetDataProperty, UserIdentity user)
        {
            // The cast throws InvalidCastException on a mismatched type; a null result instead
            // fails on the User assignment that follows.
            ITargetDataPropertyService targetDataPropertyService = (ITargetDataPropertyService)ServiceLocator.GetInstance(typeof(ITargetDataPropertyService));
            targetDataPropertyService.User = user;
            return targetDataPropertyService.Get(targetDataProperty);
        }

        public static TargetDataProperty Insert(TargetDataProperty targetDataProperty, UserIdentity user)
        {
            ITargetDataPropertyService targetDataPropertyService = (ITargetDataPropertyService)ServiceLocator.GetInstance(typeof(ITargetDataPropertyService));
            targetDataPropertyService.User = user;
            return targetDataPropertyService.Insert(targetDataProperty);
        }

        public static TargetDataProperty Update(TargetDataProperty targetDataProperty, UserIdentity user)
        {
            ITargetDataPropertyService targetDataPropertyService = (ITargetDataPropertyService)ServiceLocator.GetInstance(typeof(ITargetDataPropertyService));
            targetDataPropertyService.User = user;
            return targetDataPropertyService.Update(targetDataProperty);
        }

        public static TargetDataProperty Delete(TargetDataProperty targetDataProperty, UserIdentity user)
        {
            // Delete returns the TargetDataProperty produced by the service.
            ITargetDataPropertyService targetDataPropertyService = (ITargetDataPropertyService)ServiceLocator.GetInstance(typeof(ITargetDataPropertyService));
            targetDataPropertyService.User = user;
            return targetDataPropertyService.Delete(targetDataProperty);
        }
    }
}
