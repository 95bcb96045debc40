/*
 * Shows a user's measurement mode settings as one key-to-value dictionary, stored underneath as
 * one metadata row per key for each tenant and user pair. Get reads all rows for the pair and
 * folds them into the dictionary, returning null when there are none. Upsert checks its input,
 * reads the existing rows once, then walks the incoming pairs. A key already stored is updated
 * only if its value differs, and a new key is inserted. Stored keys missing from the input are
 * left alone, since nothing here deletes rows.
 */
using Selretec.DAL.Utilities;
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.DataAccessCore
{
    public class MeasurementModeSettingService : IMeasurementModeSettingService
    {
        public UserIdentity User { get; set; }
        public TenantContext TContext { get; set; }

        public MeasurementModeSetting Get(MeasurementModeSetting measurementModeSetting)
        {
            // Stays null when no rows match, so callers must handle a null result rather than an
            // empty collection.
            MeasurementModeSetting measurementModeSettingData = null;

            MeasurementModeMetaData measurementModeMetaData = new MeasurementModeMetaData();
            measurementModeMetaData.TenantId = measurementModeSetting.TenantId;
            measurementModeMetaData.UserId = measurementModeSetting.UserId;

            MeasurementModeMetaDataService measurementModeMetaDataService = new MeasurementModeMetaDataService();
            List<MeasurementModeMetaData> measurementModeMetaDataList = measurementModeMetaDataService.Get(measurementModeMetaData);

            if (measurementModeMetaDataList != null && measurementModeMetaDataList.Count > 0)
            {
                measurementModeSettingData = new MeasurementModeSetting();
                measurementModeSettingData.TenantId = measurementModeSetting.TenantId;
                measurementModeSettingData.UserId = measurementModeSetting.UserId;
                measurementModeSettingData.Collections = new Dictionary<string,string>();
                foreach (MeasurementModeMetaData metaData in measurementModeMetaDataList)
                {
                    // Dictionary.Add throws if two rows carry the same key, or if a key is null.
                    measurementModeSettingData.Collections.Add(metaData.MeasurementModeKey, metaData.MeasurementModeValue);
                }
                
            }

            return measurementModeSettingData;
        }

        public MeasurementModeSetting Upsert(MeasurementModeSetting measurementModeSetting)
        {
            // The null check comes first because the later checks dereference the argument.
            if (measurementModeSetting == null) { throw new ArgumentException("measurementModeSetting is null"); }

            if (measurementModeSetting.Collections == null || measurementModeSetting.Collections.Count <= 0) { throw new ArgumentException("measurementModeSetting Collections is null or Empty"); }

            if (string.IsNullOrEmpty(measurementModeSetting.TenantId)) { throw new ArgumentException("measurementModeSetting TenantId is null"); }

            if (string.IsNullOrEmpty(measurementModeSetting.UserId)) { throw new ArgumentException("measurementModeSetting UserId is null"); }
            
            // *** 1. Get a list 
            MeasurementModeMetaData measurementModeMetaData = new MeasurementModeMetaData();
            measurementModeMetaData.TenantId = measurementModeSetting.TenantId;
            measurementModeMetaData.UserId = measurementModeSetting.UserId;

            MeasurementModeMetaDataService measurementModeMetaDataService = new MeasurementModeMetaDataService();
            List<MeasurementModeMetaData> measurementModeMetaDataList = measurementModeMetaDataService.Get(measurementModeMetaData);

            MeasurementModeMetaData newMeasurementModeMetaData;
            // Example: with stored {A:1, B:2, D:5} and incoming {A:1, B:3, C:4}, A makes no call,
            // B is updated to 3, C is inserted and D keeps its row unchanged.
            foreach (KeyValuePair<string,string> setting in measurementModeSetting.Collections)
            {
                // Keys are matched with string ==, which is ordinal and case-sensitive; when no
                // rows are stored, every key falls through to the insert branch.
                if (measurementModeMetaDataList != null && measurementModeMetaDataList.Count>0 && 
                    measurementModeMetaDataList.Where(lst => lst.MeasurementModeKey == setting.Key).Count() > 0 ) 
                {
                    // The filter variable is reused to hold the matched row; if several rows share
                    // the key, only the first one is updated.
                    measurementModeMetaData = measurementModeMetaDataList.Where(lst => lst.MeasurementModeKey == setting.Key).First();
                    // Unchanged values are skipped, so UpdatedDate and UpdatedBy move only on a
                    // real change. A null incoming value is compared like any other value.
                    if (!string.Equals(setting.Value, measurementModeMetaData.MeasurementModeValue)) 
                    {
                        measurementModeMetaData.MeasurementModeValue = setting.Value;
                         measurementModeMetaData.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
                        measurementModeMetaData.UpdatedBy = measurementModeSetting.UserId;
                        measurementModeMetaDataService.Update(measurementModeMetaData);
                    }
                }
                else 
                {
                    newMeasurementModeMetaData = new MeasurementModeMetaData();
                    newMeasurementModeMetaData.UserId = measurementModeSetting.UserId;
                    newMeasurementModeMetaData.TenantId = measurementModeSetting.TenantId;
                    newMeasurementModeMetaData.MeasurementModeKey = setting.Key;
                    newMeasurementModeMetaData.MeasurementModeValue = setting.Value;
                    newMeasurementModeMetaData.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
                    newMeasurementModeMetaData.CreatedBy = measurementModeSetting.UserId;
                    // Only the creation fields are filled in here; UpdatedDate and UpdatedBy are
                    // not set for new rows.
                    measurementModeMetaDataService.Insert(newMeasurementModeMetaData);
                    
                }
            }


            // The input object is returned as is, not read back from storage, so it shows the
            // request rather than what was written.
            return measurementModeSetting;
        }
    }
}
