/*
 * Forwards PeriodicCalibrationSetting operations to the IPeriodicCalibrationSettingService
 * resolved by ServiceLocator. Besides Get, Insert, Update and Delete, it offers Upsert, so callers
 * can either choose an explicit add or change, or hand one setting to a single call. Each method
 * resolves its own service instance, sets the UserIdentity and returns the service result
 * unchanged. Nothing is cached between calls.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// A static facade with no fields; the five methods can be called in any order.
    /// </summary>
    public class PeriodicCalibrationSettingDALProxy
    {
        #region PeriodicCalibrationSetting

        /// <summary>
        /// Gets the PeriodicCalibrationSetting details
        /// </summary>
        /// <param name="periodicCalibrationSetting">PeriodicCalibrationSetting</param>
        /// <returns>periodicCalibrationSettings</returns>
        public static List<PeriodicCalibrationSetting> Get(PeriodicCalibrationSetting periodicCalibrationSetting, UserIdentity user)
        {
            // Each call resolves a new transient instance, so the User set next cannot leak into
            // another caller's request.
            IPeriodicCalibrationSettingService periodicCalibrationSettingService = (IPeriodicCalibrationSettingService)ServiceLocator.GetInstance(typeof(IPeriodicCalibrationSettingService));
            periodicCalibrationSettingService.User = user;
            // Get returns a List, while every other method returns a single
            // PeriodicCalibrationSetting.
            return periodicCalibrationSettingService.Get(periodicCalibrationSetting);
        }

        /// <summary>
        /// Adds a new PeriodicCalibrationSetting
        /// </summary>
        /// <param name="agent">PeriodicCalibrationSetting</param>
        /// <returns>Added periodicCalibrationSetting</returns>
        public static PeriodicCalibrationSetting Insert(PeriodicCalibrationSetting periodicCalibrationSetting, UserIdentity user)
        {
            IPeriodicCalibrationSettingService periodicCalibrationSettingService = (IPeriodicCalibrationSettingService)ServiceLocator.GetInstance(typeof(IPeriodicCalibrationSettingService));
            periodicCalibrationSettingService.User = user;
            // Returns the service's object, which may differ from the argument, so callers should
            // use the result.
            return periodicCalibrationSettingService.Insert(periodicCalibrationSetting);
        }

        /// <summary>
        /// Updates the periodicCalibrationSetting
        /// </summary>
        /// <param name="agent">PeriodicCalibrationSetting</param>
        /// <returns>Updated periodicCalibrationSetting</returns>
        public static PeriodicCalibrationSetting Update(PeriodicCalibrationSetting periodicCalibrationSetting, UserIdentity user)
        {
            IPeriodicCalibrationSettingService periodicCalibrationSettingService = (IPeriodicCalibrationSettingService)ServiceLocator.GetInstance(typeof(IPeriodicCalibrationSettingService));
            periodicCalibrationSettingService.User = user;
            return periodicCalibrationSettingService.Update(periodicCalibrationSetting);
        }

        /// <summary>
        /// Deletes the periodicCalibrationSetting
        /// </summary>
        /// <param name="agent">PeriodicCalibrationSetting</param>
        /// <returns>Update periodicCalibrationSetting</returns>
        public static PeriodicCalibrationSetting Delete(PeriodicCalibrationSetting periodicCalibrationSetting, UserIdentity user)
        {
            // A null argument is forwarded without a check.
            IPeriodicCalibrationSettingService periodicCalibrationSettingService = (IPeriodicCalibrationSettingService)ServiceLocator.GetInstance(typeof(IPeriodicCalibrationSettingService));
            periodicCalibrationSettingService.User = user;
            return periodicCalibrationSettingService.Delete(periodicCalibrationSetting);
        }

        /// <summary>
        /// Updates the periodicCalibrationSetting
        /// </summary>
        /// <param name="agent">PeriodicCalibrationSetting</param>
        /// <returns>Updated periodicCalibrationSetting</returns>
        public static PeriodicCalibrationSetting Upsert(PeriodicCalibrationSetting periodicCalibrationSetting, UserIdentity user)
        {
            // Upsert uses the same resolve-then-assign-user order as the other methods; whether it
            // inserts or updates is decided by the service, not here.
            IPeriodicCalibrationSettingService periodicCalibrationSettingService = (IPeriodicCalibrationSettingService)ServiceLocator.GetInstance(typeof(IPeriodicCalibrationSettingService));
            periodicCalibrationSettingService.User = user;
            return periodicCalibrationSettingService.Upsert(periodicCalibrationSetting);
        }

        #endregion
    }
}
