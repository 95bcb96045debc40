/*
 * Sends instrument-connect lookups and changes to the IInstrumentConnectService that
 * ServiceLocator supplies. The four static methods share one pattern: resolve the service, assign
 * the caller's UserIdentity to its User property, invoke the same-named operation with the
 * InstrumentConnect DTO, and return the outcome unaltered. Since the class holds no fields,
 * callers need no setup and may call the methods in any order.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class InstrumentConnectDALProxy
    {
        public static List<InstrumentConnect> Get(InstrumentConnect instrumentConnect, UserIdentity user)
        {
            // A null from the locator makes the following User assignment throw
            // NullReferenceException; an object of the wrong type makes this cast throw
            // InvalidCastException.
            IInstrumentConnectService instrumentConnectService = (IInstrumentConnectService)ServiceLocator.GetInstance(typeof(IInstrumentConnectService));
            instrumentConnectService.User = user;
            return instrumentConnectService.Get(instrumentConnect);
        }

        public static InstrumentConnect Insert(InstrumentConnect instrumentConnect, UserIdentity user)
        {
            IInstrumentConnectService instrumentConnectService = (IInstrumentConnectService)ServiceLocator.GetInstance(typeof(IInstrumentConnectService));
            instrumentConnectService.User = user;
            return instrumentConnectService.Insert(instrumentConnect);
        }

        public static InstrumentConnect Update(InstrumentConnect instrumentConnect, UserIdentity user)
        {
            IInstrumentConnectService instrumentConnectService = (IInstrumentConnectService)ServiceLocator.GetInstance(typeof(IInstrumentConnectService));
            instrumentConnectService.User = user;
            return instrumentConnectService.Update(instrumentConnect);
        }

        public static InstrumentConnect Delete(InstrumentConnect instrumentConnect, UserIdentity user)
        {
            IInstrumentConnectService instrumentConnectService = (IInstrumentConnectService)ServiceLocator.GetInstance(typeof(IInstrumentConnectService));
            instrumentConnectService.User = user;
            return instrumentConnectService.Delete(instrumentConnect);
        }
    }
}
