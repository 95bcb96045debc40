/*
 * Delegates InstrumentSetting get, insert, update and delete calls to the
 * IInstrumentSettingService implementation that ServiceLocator loads. Each method resolves a
 * service, hands it the caller's UserIdentity and returns the service result untouched. Exceptions
 * thrown by the service therefore reach the caller directly.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// A stateless static facade. Because it resolves through ServiceLocator, the first call in a
    /// process may pay the cost of loading the data access assembly.
    /// </summary>
    public class InstrumentSettingDALProxy
    {
        #region InstrumentSetting

        /// <summary>
        /// Gets the InstrumentSetting
        /// </summary>
        /// <param name="InstrumentSetting">InstrumentSetting</param>
        /// <returns>InstrumentSettings</returns>
        public static List<InstrumentSetting> Get(InstrumentSetting instrumentSetting, UserIdentity user)
        {
            // If the loaded assembly registers no IInstrumentSettingService, resolution fails
            // here, before any user is set.
            IInstrumentSettingService instrumentSettingService = (IInstrumentSettingService)ServiceLocator.GetInstance(typeof(IInstrumentSettingService));
            instrumentSettingService.User = user;
            // Get yields a list of matches, while the other three methods each return a single
            // InstrumentSetting.
            return instrumentSettingService.Get(instrumentSetting);
        }

        /// <summary>
        /// Insert's an InstrumentSetting
        /// </summary>
        /// <param name="InstrumentSettingObj">InstrumentSetting</param>
        /// <returns>Inserted InstrumentSetting</returns>
        public static InstrumentSetting Insert(InstrumentSetting instrumentSetting, UserIdentity user)
        {
            IInstrumentSettingService instrumentSettingService = (IInstrumentSettingService)ServiceLocator.GetInstance(typeof(IInstrumentSettingService));
            instrumentSettingService.User = user;
            // Returns the service's object rather than the argument, so callers should use the
            // returned value.
            return instrumentSettingService.Insert(instrumentSetting);
        }

        /// <summary>
        /// Updates an existing InstrumentSetting
        /// </summary>
        /// <param name="InstrumentSettingObj">InstrumentSetting</param>
        /// <returns>Updated InstrumentSetting</returns>
        public static InstrumentSetting Update(InstrumentSetting instrumentSetting, UserIdentity user)
        {
            IInstrumentSettingService instrumentSettingService = (IInstrumentSettingService)ServiceLocator.GetInstance(typeof(IInstrumentSettingService));
            instrumentSettingService.User = user;
            return instrumentSettingService.Update(instrumentSetting);
        }

        /// <summary>
        /// Deletes an existing InstrumentSetting
        /// </summary>
        /// <param name="InstrumentSettingObj">InstrumentSetting</param>
        /// <returns>Deleted InstrumentSetting</returns>
        public static InstrumentSetting Delete(InstrumentSetting instrumentSetting, UserIdentity user)
        {
            IInstrumentSettingService instrumentSettingService = (IInstrumentSettingService)ServiceLocator.GetInstance(typeof(IInstrumentSettingService));
            instrumentSettingService.User = user;
            return instrumentSettingService.Delete(instrumentSetting);
        }

        #endregion
    }
}
