/*
 * Service contracts for start-up, login, device jobs, logout and version provisioning. Every
 * interface except ILogInService carries a settable UserIdentity. ILogInService instead receives
 * the ServiceStack Auth request together with a login-as name and a tenant id.
 */
namespace Selretec.IBusinessServicesContract
{
    using Selretec.Rest.DTO;
    using ServiceStack.ServiceInterface.Auth;

    public interface IStartUpService
    {
        UserIdentity User { get; set; }
        StartUpResponse Execute(StartUpResponse startUpResponse);
    }

    public interface ILogInService
    {
        object Login(Auth auth, string loginAs, string tenantId);
    }

    public interface IDeviceHandlerService
    {
        UserIdentity User { get; set; }
        DeviceJobResponse ExecuteJob(DeviceJob deviceJobObj);
        /// <summary>
        /// Same signature as IUserComSettingService.GetComList: it takes a ComList and returns a
        /// ComList.
        /// </summary>
        ComList GetComList(ComList comList);
    }

    public interface ILogOut
    {
        UserIdentity User { get; set; }
        LogOut Process(LogOut logOut);
    }

    public interface IVersionProvisionService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// Returns only a bool, where the other service methods here return an object or DTO.
        /// </summary>
        bool Execute(VersionProvision versionProvision);
    }
}
