/*
 * Exposes two calls for MeasurementModeSetting through the IMeasurementModeSettingService that
 * ServiceLocator resolves. Get returns a single setting rather than a list, and Upsert handles
 * both adding and changing. Both set the caller's identity on the service before delegating.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class MeasurementModeSettingDALProxy
    {
        #region MeasurementMode

        /// <summary>
        /// Gets the MeasurementMode details
        /// </summary>
        /// <param name="measurementModeSetting">MeasurementModeSetting</param>
        /// <returns>measurementModeSettings</returns>
        public static MeasurementModeSetting Get(MeasurementModeSetting measurementModeSetting, UserIdentity user)
        {
            IMeasurementModeSettingService MeasurementModeSettingService = (IMeasurementModeSettingService)ServiceLocator.GetInstance(typeof(IMeasurementModeSettingService));
            // The identity applies only to this transient instance.
            MeasurementModeSettingService.User = user;
            return MeasurementModeSettingService.Get(measurementModeSetting);
        }
      
        /// <summary>
        /// Updates the MeasurementMode
        /// </summary>
        /// <param name="agent">MeasurementModeSetting</param>
        /// <returns>Updated MeasurementMode</returns>
        public static MeasurementModeSetting Upsert(MeasurementModeSetting measurementModeSetting, UserIdentity user)
        {
            // There are no separate Insert, Update or Delete methods here; every write goes
            // through Upsert.
            IMeasurementModeSettingService measurementModeSettingService = (IMeasurementModeSettingService)ServiceLocator.GetInstance(typeof(IMeasurementModeSettingService));
            measurementModeSettingService.User = user;
            return measurementModeSettingService.Upsert(measurementModeSetting);
        }

        #endregion
    }
}
