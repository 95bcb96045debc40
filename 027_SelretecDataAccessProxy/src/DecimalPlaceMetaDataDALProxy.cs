/*
 * Passes decimal place settings to the IDecimalPlaceMetaDataService resolved by ServiceLocator.
 * Get, Insert, Update and Delete each work on a single DecimalPlaceSetting. Upsert takes a whole
 * DecimalPlaceSettingList and returns a list object, so a caller can write a set of settings in
 * one service call. Every method resolves a new service instance, sets its User from the argument,
 * and returns the service's result unchanged.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Despite the meta data naming, every method here takes and returns DecimalPlaceSetting
    /// values.
    /// </summary>
    public class DecimalPlaceMetaDataDALProxy
    {
        #region DecimalPlaceMetaData

        /// <summary>
        /// Gets an existing DecimalPlaceMetaData
        /// </summary>
        /// <param name="DecimalPlaceMetaDataObj">DecimalPlaceMetaData</param>
        /// <returns>DecimalPlaceMetaDataList</returns>
        public static List<DecimalPlaceSetting> Get(DecimalPlaceSetting decimalPlaceMetaData, UserIdentity user)
        {
            // The service is resolved on each call, so no instance is shared between methods or
            // threads.
            IDecimalPlaceMetaDataService decimalPlaceMetaDataService = (IDecimalPlaceMetaDataService)ServiceLocator.GetInstance(typeof(IDecimalPlaceMetaDataService));
            decimalPlaceMetaDataService.User = user;
            // The list is returned exactly as the service produced it; this method neither copies
            // nor filters it.
            return decimalPlaceMetaDataService.Get(decimalPlaceMetaData);
        }
        /// <summary>
        /// Inserts a new DecimalPlaceMetaData
        /// </summary>
        /// <param name="DecimalPlaceMetaDataObj">DecimalPlaceMetaData</param>
        /// <returns>Inserted DecimalPlaceMetaData</returns>
        public static DecimalPlaceSetting Insert(DecimalPlaceSetting decimalPlaceMetaData, UserIdentity user)
        {
            IDecimalPlaceMetaDataService decimalPlaceMetaDataService = (IDecimalPlaceMetaDataService)ServiceLocator.GetInstance(typeof(IDecimalPlaceMetaDataService));
            decimalPlaceMetaDataService.User = user;
            return decimalPlaceMetaDataService.Insert(decimalPlaceMetaData);
        }
        /// <summary>
        /// Updates an existing DecimalPlaceMetaData
        /// </summary>
        /// <param name="DecimalPlaceMetaDataObj">DecimalPlaceMetaData</param>
        /// <returns>Updated DecimalPlaceMetaData</returns>
        public static DecimalPlaceSetting Update(DecimalPlaceSetting decimalPlaceMetaData, UserIdentity user)
        {
            IDecimalPlaceMetaDataService decimalPlaceMetaDataService = (IDecimalPlaceMetaDataService)ServiceLocator.GetInstance(typeof(IDecimalPlaceMetaDataService));
            decimalPlaceMetaDataService.User = user;
            return decimalPlaceMetaDataService.Update(decimalPlaceMetaData);
        }
        /// <summary>
        /// Deletes an existing  DecimalPlaceMetaData
        /// </summary>
        /// <param name="DecimalPlaceMetaDataObj">DecimalPlaceMetaData</param>
        /// <returns>Deleted  DecimalPlaceMetaData</returns>
        public static DecimalPlaceSetting Delete(DecimalPlaceSetting decimalPlaceMetaData, UserIdentity user)
        {
            IDecimalPlaceMetaDataService decimalPlaceMetaDataService = (IDecimalPlaceMetaDataService)ServiceLocator.GetInstance(typeof(IDecimalPlaceMetaDataService));
            decimalPlaceMetaDataService.User = user;
            return decimalPlaceMetaDataService.Delete(decimalPlaceMetaData);
        }



        #endregion

        #region DecimalPlaceSettingList

        /// <summary>
        /// Batch counterpart of Insert and Update: the whole list is handed over in one call, and
        /// the returned DecimalPlaceSettingList comes straight from the service.
        /// </summary>
        public static DecimalPlaceSettingList Upsert(DecimalPlaceSettingList lstDecimalPlaceSetting, UserIdentity user)
        {
            IDecimalPlaceMetaDataService decimalPlaceMetaDataService = (IDecimalPlaceMetaDataService)ServiceLocator
                .GetInstance(typeof(IDecimalPlaceMetaDataService));
            // User is set before Upsert runs, just as in the single-item methods.
            decimalPlaceMetaDataService.User = user;
            return decimalPlaceMetaDataService.Upsert(lstDecimalPlaceSetting);
        }

        #endregion


    }
}
