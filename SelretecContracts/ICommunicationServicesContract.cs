/*
 * Contracts for instrument communication, remote mode and COM settings, each carrying a settable
 * UserIdentity. Every method takes one DTO and returns that same DTO type (CommunicationCommand,
 * RemoteCommand, ComList or UserComSetting), so a result comes back as an object of the type the
 * caller passed.
 */
using Selretec.Rest.DTO;

namespace Selretec.ICommunicationServicesContract
{
    public interface ICommunicationService
    {
        UserIdentity User { get; set; }
        CommunicationCommand Execute(CommunicationCommand communicationCommand);
        CommunicationCommand BatchExecute(CommunicationCommand communicationCommand);
        CommunicationCommand GetInstrumentInfo(CommunicationCommand communicationCommand);
    }

    public interface IRemoteService
    {
        UserIdentity User { get; set; }
        RemoteCommand EnableRemote(RemoteCommand remoteCommand);
        RemoteCommand DisableRemote(RemoteCommand remoteCommand);
    }

    public interface IUserComSettingService
    {
        UserIdentity User { get; set; }
        ComList GetComList(ComList comList);
        UserComSetting OpenComSeting(UserComSetting userComSetting);
        UserComSetting CloseComSeting(UserComSetting userComSetting);
    }
}
