namespace Selretec.BusinessProxy
{
    using Selretec.IBusinessServicesContract;
    using Selretec.Rest.DTO;

    /// <summary>
    /// DeviceHandler proxy class which invokes device service to process the Device Job Request.
    /// </summary>
    public class DeviceHandlerBALProxy
    {
        /// <summary>
        /// To execute the device job.
        /// </summary>
        /// <param name="deviceJob">device job request.</param>
        /// <param name="user">logged in user.</param>
        /// <returns>device job response.</returns>
        public static DeviceJobResponse ExecuteJob(DeviceJob deviceJob, UserIdentity user)
        {
            // Each call resolves its own transient instance, so User set here is seen only by this
            // job.
            var deviceHandlerService = (IDeviceHandlerService)ServiceLocator.GetInstance(typeof(IDeviceHandlerService));
            deviceHandlerService.User = user;
            // User must already be set when ExecuteJob runs, hence the order.
            return deviceHandlerService.ExecuteJob(deviceJob);
        }

        /// <summary>
        /// To get the communications list.
        /// </summary>
        /// <param name="comList">ComList dto with device identifier</param>
        /// <param name="user">Logged in user dto</param>
        /// <returns>ComList dto with communications list</returns>
        public static ComList GetComList(ComList comList, UserIdentity user)
        {
            // Resolved again rather than shared with ExecuteJob, because User is instance state
            // and each call gets its own transient instance.
            var deviceHandlerService = (IDeviceHandlerService)ServiceLocator.GetInstance(typeof(IDeviceHandlerService));
            deviceHandlerService.User = user;
            // The same ComList type goes in with the device identifier and comes back with the
            // list.
            return deviceHandlerService.GetComList(comList);
        }
    }
}
