/*
 * Forwards a functionality setting to the instrument-specific IFunctionalityProcess implementation
 * and returns that implementation's result. ServiceLocator resolves the implementation from the
 * setting's instrument id and its user's tenant context, and each call gets a new transient
 * instance.
 */
namespace Selretec.InstrumentCore
{
    using Selretec.IDeviceCommand;
    using Selretec.IInstrumentServiceContract;
    using Selretec.Rest.DTO;

    public class FunctionalityProcessService : IFunctionalityProcessService
    {
        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            IFunctionalityProcess functionalityProcess = (IFunctionalityProcess)ServiceLocator.GetInstrumentInstance(functionalitySetting.InstrumentId, functionalitySetting.User.UserTenantContext, typeof(IFunctionalityProcess));
            FunctionalitySetting result = functionalityProcess.ExceuteProcess(functionalitySetting);
            return result;
        }
    }
}
