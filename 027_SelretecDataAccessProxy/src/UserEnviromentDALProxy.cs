/*
 * Forwards UserEnvironment operations to the IUserEnvironmentService resolved from the
 * ServiceLocator. Alongside Get, Insert, Update and Delete, this proxy also offers Patch. Every
 * method resolves the service, assigns the required user to its User property, and returns the
 * service's result unchanged. The class has no fields, so calls do not depend on each other's
 * order.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class UserEnviromentDALProxy
    {
        /// <summary>
        /// Get returns a list of UserEnvironment entries matching the supplied object, as decided
        /// by the service.
        /// </summary>
        public static List<UserEnvironment> Get(UserEnvironment userEnvironment, UserIdentity user)
        {
            IUserEnvironmentService service = (IUserEnvironmentService)ServiceLocator.GetInstance(typeof(IUserEnvironmentService));
            service.User = user;
            return service.Get(userEnvironment);
        }

        public static UserEnvironment Insert(UserEnvironment userEnvironment, UserIdentity user)
        {
            IUserEnvironmentService service = (IUserEnvironmentService)ServiceLocator.GetInstance(typeof(IUserEnvironmentService));
            service.User = user;
            return service.Insert(userEnvironment);        
        }

        public static UserEnvironment Update(UserEnvironment userEnvironment, UserIdentity user)
        {
            IUserEnvironmentService service = (IUserEnvironmentService)ServiceLocator.GetInstance(typeof(IUserEnvironmentService));
            service.User = user;
            return service.Update(userEnvironment);                
        }

        public static UserEnvironment Delete(UserEnvironment userEnvironment, UserIdentity user)
        {
            IUserEnvironmentService service = (IUserEnvironmentService)ServiceLocator.GetInstance(typeof(IUserEnvironmentService));
            service.User = user;
            return service.Delete(userEnvironment);
        }

        /// <summary>
        /// Patch goes to the service's own Patch method, not to Update. How the two differ in what
        /// they change is determined by the service, not here.
        /// </summary>
        public static UserEnvironment Patch(UserEnvironment userEnvironment, UserIdentity user)
        {
            IUserEnvironmentService service = (IUserEnvironmentService)ServiceLocator.GetInstance(typeof(IUserEnvironmentService));
            service.User = user;
            return service.Patch(userEnvironment);
        }
    }
}
