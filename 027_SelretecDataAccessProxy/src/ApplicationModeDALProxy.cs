/*
 * Forwards application-mode get, insert, update and delete requests to the IApplicationModeService
 * implementation that ServiceLocator resolves. Each method looks the service up on its own call,
 * stamps the caller's UserIdentity onto it, then passes the DTO through unchanged and returns
 * whatever the service returns. The class keeps no fields, so nothing carries over between calls.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class ApplicationModeDALProxy
    {
        public static List<ApplicationMode> Get(ApplicationMode applicationMode, UserIdentity user)
        {
            // The cast throws InvalidCastException if the resolved object does not implement
            // IApplicationModeService; a null result passes the cast and throws on the next line
            // instead.
            IApplicationModeService applicationModeService = (IApplicationModeService)ServiceLocator.GetInstance(typeof(IApplicationModeService));
            applicationModeService.User = user;
            return applicationModeService.Get(applicationMode);
        }

        public static ApplicationMode Insert(ApplicationMode applicationMode, UserIdentity user)
        {
            IApplicationModeService applicationModeService = (IApplicationModeService)ServiceLocator.GetInstance(typeof(IApplicationModeService));
            applicationModeService.User = user;
            return applicationModeService.Insert(applicationMode);
        }

        public static ApplicationMode Update(ApplicationMode applicationMode, UserIdentity user)
        {
            IApplicationModeService applicationModeService = (IApplicationModeService)ServiceLocator.GetInstance(typeof(IApplicationModeService));
            applicationModeService.User = user;
            return applicationModeService.Update(applicationMode);
        }

        public static ApplicationMode Delete(ApplicationMode applicationMode, UserIdentity user)
        {
            IApplicationModeService applicationModeService = (IApplicationModeService)ServiceLocator.GetInstance(typeof(IApplicationModeService));
            applicationModeService.User = user;
            return applicationModeService.Delete(applicationMode);
        }
    }
}
