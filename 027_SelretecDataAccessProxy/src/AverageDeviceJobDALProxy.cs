/*
 * Passes average-device-job reads and writes through to an IAverageDeviceJobService obtained from
 * ServiceLocator. All four methods follow one order: resolve the service, set its User to the
 * given identity, then call the matching service method with the job DTO and return its result as
 * is. Get returns a list, while Insert, Update and Delete each return a single AverageDeviceJob.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class AverageDeviceJobDALProxy
    {
        public static List<AverageDeviceJob> Get(AverageDeviceJob deviceJob, UserIdentity user)
        {
            IAverageDeviceJobService averageDeviceJobService = (IAverageDeviceJobService)ServiceLocator.GetInstance(typeof(IAverageDeviceJobService));
            // User must be set before the call below, since that service method takes only the job
            // DTO and no identity argument.
            averageDeviceJobService.User = user;
            return averageDeviceJobService.Get(deviceJob);
        }

        public static AverageDeviceJob Insert(AverageDeviceJob deviceJob, UserIdentity user)
        {
            IAverageDeviceJobService averageDeviceJobService = (IAverageDeviceJobService)ServiceLocator.GetInstance(typeof(IAverageDeviceJobService));
            averageDeviceJobService.User = user;
            return averageDeviceJobService.Insert(deviceJob);
        }

        public static AverageDeviceJob Update(AverageDeviceJob deviceJob, UserIdentity user)
        {
            IAverageDeviceJobService averageDeviceJobService = (IAverageDeviceJobService)ServiceLocator.GetInstance(typeof(IAverageDeviceJobService));
            averageDeviceJobService.User = user;
            return averageDeviceJobService.Update(deviceJob);
        }

        public static AverageDeviceJob Delete(AverageDeviceJob deviceJob, UserIdentity user)
        {
            IAverageDeviceJobService averageDeviceJobService = (IAverageDeviceJobService)ServiceLocator.GetInstance(typeof(IAverageDeviceJobService));
            averageDeviceJobService.User = user;
            return averageDeviceJobService.Delete(deviceJob);
        }
    }
}
