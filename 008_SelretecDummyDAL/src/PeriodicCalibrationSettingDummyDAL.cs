/*
 * Implements IPeriodicCalibrationSettingDAL without storing anything. Insert and Update stamp an
 * id and times on the object they are given and return it, while Get always returns a new empty
 * list, Delete returns its argument untouched, and the existence check returns an empty string.
 */
namespace Selretec.DummyDAL
{
    using Selretec.DAL.Utilities;
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;

    public class PeriodicCalibrationSettingDummyDAL : IPeriodicCalibrationSettingDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

     
        public List<PeriodicCalibrationSetting> Get(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            List<PeriodicCalibrationSetting> ReferSampleSetList = new List<PeriodicCalibrationSetting>();
            return ReferSampleSetList;
        }

        /// <summary>
        /// Keeps a caller-supplied id, otherwise assigns one from CommonHelper.GetRowKey, and
        /// always overwrites CreatedDate; the object is not saved, so Get will not find it.
        /// </summary>
        public PeriodicCalibrationSetting Insert(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            if (string.IsNullOrEmpty(periodicCalibrationSetting.PeriodicCalibrationSettingId))
            {
                periodicCalibrationSetting.PeriodicCalibrationSettingId = CommonHelper.GetRowKey();
            }
            periodicCalibrationSetting.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            return periodicCalibrationSetting;
        }

        public PeriodicCalibrationSetting Update(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            // Only UpdatedDate changes; the id and CreatedDate stay as the caller sent them.
            periodicCalibrationSetting.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
            return periodicCalibrationSetting;
        }

        public PeriodicCalibrationSetting Delete(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            return periodicCalibrationSetting;
        }
        public string IsperiodicCalibrationSettingRecordExist(PeriodicCalibrationSetting periodicCalibrationSetting)
        {
            return string.Empty;
        }
    }
}
