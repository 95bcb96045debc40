/*
 * Exposes static calls that each resolve a fresh instrument service from ServiceLocator, attach
 * the caller's identity, and forward one request object, returning the service's result.
 */
using Selretec.IInstrumentServiceContract;
using Selretec.Rest.DTO;
namespace Selretec.InstrumentProxy
{
    public class InstrumentInsProxy
    {
        public static InstrumentCommand GetCommand(Instrument instrument,UserIdentity user)
        {
            var serviceInstance = (IInstrumentService)ServiceLocator.GetInstance(typeof(IInstrumentService));
            // User is assigned before the call; because the container registers services as
            // transient, the identity set here belongs only to this call's instance.
            serviceInstance.User = user;
            return serviceInstance.GetCommand(instrument);
        }

        public static ResponseDictionary GetFormatOutputResponse(ResponseFormatInput responseFormatInput,UserIdentity user)
        {
            // The service is resolved again for every method rather than shared, so concurrent
            // callers do not overwrite each other's User.
            var serviceInstance = (IInstrumentService)ServiceLocator.GetInstance(typeof(IInstrumentService));
            serviceInstance.User = user;
            return serviceInstance.GetFormatOutputResponse(responseFormatInput);
        }

        public static CommandCapability GetCommandCapability(CommandCapability commandCapability, UserIdentity user)
        {
            var serviceInstance = (IInstrumentService)ServiceLocator.GetInstance(typeof(IInstrumentService));
            serviceInstance.User = user;
            return serviceInstance.GetCommandCapability(commandCapability);
        }

        public static RemoteCommand GetRemoteCommand(RemoteCommand remoteCommand, UserIdentity user)
        {
            var serviceInstance = (IInstrumentService)ServiceLocator.GetInstance(typeof(IInstrumentService));
            serviceInstance.User = user;
            return serviceInstance.GetRemoteCommand(remoteCommand);
        }
    }
}
