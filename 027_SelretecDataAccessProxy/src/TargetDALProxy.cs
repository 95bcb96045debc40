/*
 * Delegates target get, insert, update and delete to the ITargetService resolved by
 * ServiceLocator. Each call looks the service up, sets its User to the given identity, runs the
 * same-named operation with the Target and returns its result as is.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class TargetDALProxy
    {
        public static List<Target> Get(Target target, UserIdentity user)
        {
            ITargetService targetService = (ITargetService)ServiceLocator.GetInstance(typeof(ITargetService));
            // The identity reaches the service only through User, as the call below takes the
            // Target alone.
            targetService.User = user;
            return targetService.Get(target);
        }

        public static Target Insert(Target target, UserIdentity user)
        {
            ITargetService targetService = (ITargetService)ServiceLocator.GetInstance(typeof(ITargetService));
            targetService.User = user;
            return targetService.Insert(target);
        }

        public static Target Update(Target target, UserIdentity user)
        {
            ITargetService targetService = (ITargetService)ServiceLocator.GetInstance(typeof(ITargetService));
            targetService.User = user;
            return targetService.Update(target);
        }

        public static Target Delete(Target target, UserIdentity user)
        {
            ITargetService targetService = (ITargetService)ServiceLocator.GetInstance(typeof(ITargetService));
            targetService.User = user;
            return targetService.Delete(target);
        }
    }
}
