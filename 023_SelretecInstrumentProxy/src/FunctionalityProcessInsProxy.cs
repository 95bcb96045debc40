/*
 * Resolves the functionality-process service from ServiceLocator on each call and passes the
 * setting through, returning whatever that service returns.
 */
using Selretec.IInstrumentServiceContract;
using Selretec.Rest.DTO;

namespace Selretec.InstrumentProxy
{
    public class FunctionalityProcessInsProxy
    {
        public static FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            var serviceInstance = (IFunctionalityProcessService)ServiceLocator.GetInstance(typeof(IFunctionalityProcessService));
            return serviceInstance.ExceuteProcess(functionalitySetting);
        }
    }
}
