/*
 * Business contract that takes a user's DeviceJob and returns a DeviceJobResponse.
 */
namespace Selretec.IBusiness
{
    using Selretec.Rest.DTO;

    public interface IDeviceJobBusiness
    {
        DeviceJobResponse ProcessDeviceJob(UserIdentity user, DeviceJob deviceJobObj);
    }
}
