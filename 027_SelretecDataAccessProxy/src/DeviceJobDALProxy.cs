/*
 * Delegates device-job get, insert, update and delete to an IDeviceJobService looked up in
 * ServiceLocator. Each call resolves the service anew, sets its User to the supplied identity and
 * returns the service's answer without changing it; Get yields a List<DeviceJob>, the others one
 * DeviceJob.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class DeviceJobDALProxy
    {
        public static List<DeviceJob> Get(DeviceJob deviceJob, UserIdentity user)
        {
            IDeviceJobService deviceJobService = (IDeviceJobService)ServiceLocator.GetInstance(typeof(IDeviceJobService));
            // Setting User comes first because the service call on the next line receives only the
            // DTO.
            deviceJobService.User = user;
            return deviceJobService.Get(deviceJob);
        }

        public static DeviceJob Insert(DeviceJob deviceJob, UserIdentity user)
        {
            IDeviceJobService deviceJobService = (IDeviceJobService)ServiceLocator.GetInstance(typeof(IDeviceJobService));
            deviceJobService.User = user;
            return deviceJobService.Insert(deviceJob);
        }

        public static DeviceJob Update(DeviceJob deviceJob, UserIdentity user)
        {
            IDeviceJobService deviceJobService = (IDeviceJobService)ServiceLocator.GetInstance(typeof(IDeviceJobService));
            deviceJobService.User = user;
            return deviceJobService.Update(deviceJob);
        }

        public static DeviceJob Delete(DeviceJob deviceJob, UserIdentity user)
        {
            // Delete returns a DeviceJob from the service rather than a status flag.
            IDeviceJobService deviceJobService = (IDeviceJobService)ServiceLocator.GetInstance(typeof(IDeviceJobService));
            deviceJobService.User = user;
            return deviceJobService.Delete(deviceJob);
        }
    }
}
