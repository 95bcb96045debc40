/*
 * Keeps MeasurementModeMetaData records in memory in one static list that every instance of the
 * class shares for the life of the process. Insert fills in a missing id and the creation time and
 * appends the caller's object itself. Get, Update and Delete then find records with the same
 * filter: each non-empty id, TenantId or UserId on the argument must match, and empty ones are
 * skipped. A record is only visible to Get, Update or Delete after Insert has added it.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class MeasurementModeMetaDataDummyDAL : IMeasurementModeMetaDataDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// Holds object references, not copies: changing a returned or inserted object afterwards
        /// changes the stored record too.
        /// </summary>
        private static readonly List<MeasurementModeMetaData> lstMeasurementModeMetaData = new List<MeasurementModeMetaData>();

        /// <summary>
        /// With id, TenantId and UserId all empty, no filter applies and every stored record comes
        /// back; with only TenantId set to t1, all of tenant t1's records match.
        /// </summary>
        public List<MeasurementModeMetaData> Get(MeasurementModeMetaData measurementModeMetaData)
        {
            IEnumerable<MeasurementModeMetaData> lstMeasurementMode = lstMeasurementModeMetaData;
            if (!string.IsNullOrEmpty(measurementModeMetaData.MeasurementModeMetaDataId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.MeasurementModeMetaDataId == measurementModeMetaData.MeasurementModeMetaDataId);
            }
            if (!string.IsNullOrEmpty(measurementModeMetaData.TenantId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.TenantId == measurementModeMetaData.TenantId);
            }
            if (!string.IsNullOrEmpty(measurementModeMetaData.UserId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.UserId == measurementModeMetaData.UserId);
            }

            // No match yields null, not an empty list, so callers must check for null; Count() and
            // ToList() each run the filter chain over the list.
            if (lstMeasurementMode == null || lstMeasurementMode.Count() <= 0)
            {
                return null;
            }
            return lstMeasurementMode.ToList();
        }

        /// <summary>
        /// A caller-supplied id is kept without checking the store, so two records can share an id;
        /// Update and Delete then reach only the earlier one.
        /// </summary>
        public MeasurementModeMetaData Insert(MeasurementModeMetaData measurementModeMetaData)
        {
            if (string.IsNullOrEmpty(measurementModeMetaData.MeasurementModeMetaDataId))
            {
                measurementModeMetaData.MeasurementModeMetaDataId = Selretec.DAL.Utilities.CommonHelper.GetRowKey();
            }
            // Overwrites any CreatedDate the caller set.
            measurementModeMetaData.CreatedDate = Selretec.DAL.Utilities.CommonHelper.GetCurrentUtcDateTime();
            lstMeasurementModeMetaData.Add(measurementModeMetaData);
            return measurementModeMetaData;
        }

        /// <summary>
        /// Matches like Get, but only the first match is touched: the argument replaces it,
        /// keeping its id and CreatedDate.
        /// </summary>
        public MeasurementModeMetaData Update(MeasurementModeMetaData measurementModeMetaData)
        {
            IEnumerable<MeasurementModeMetaData> lstMeasurementMode = lstMeasurementModeMetaData;
            if (!string.IsNullOrEmpty(measurementModeMetaData.MeasurementModeMetaDataId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.MeasurementModeMetaDataId == measurementModeMetaData.MeasurementModeMetaDataId);
            }
            if (!string.IsNullOrEmpty(measurementModeMetaData.TenantId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.TenantId == measurementModeMetaData.TenantId);
            }
            if (!string.IsNullOrEmpty(measurementModeMetaData.UserId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.UserId == measurementModeMetaData.UserId);
            }

            // FirstOrDefault finishes reading the list before Remove runs below; removing while
            // the Where chain was still enumerating it would throw.
            MeasurementModeMetaData objMeasurementMode = lstMeasurementMode.FirstOrDefault();
            if (objMeasurementMode != null)
            {
                // Remove then Add moves the record to the end of the list, and the argument object
                // takes its place, so any field the argument leaves empty is empty in the stored
                // record too.
                lstMeasurementModeMetaData.Remove(objMeasurementMode);
                measurementModeMetaData.MeasurementModeMetaDataId = objMeasurementMode.MeasurementModeMetaDataId;
                measurementModeMetaData.CreatedDate = objMeasurementMode.CreatedDate;
                objMeasurementMode = measurementModeMetaData;
                objMeasurementMode.UpdatedDate = Selretec.DAL.Utilities.CommonHelper.GetCurrentUtcDateTime();
                lstMeasurementModeMetaData.Add(objMeasurementMode);
            }

            return objMeasurementMode;
        }

        /// <summary>
        /// Removes only the first match and returns it, or returns null when none matches; with id,
        /// TenantId and UserId all empty, the first stored record is removed.
        /// </summary>
        public MeasurementModeMetaData Delete(MeasurementModeMetaData measurementModeMetaData)
        {
            IEnumerable<MeasurementModeMetaData> lstMeasurementMode = lstMeasurementModeMetaData;
            if (!string.IsNullOrEmpty(measurementModeMetaData.MeasurementModeMetaDataId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.MeasurementModeMetaDataId == measurementModeMetaData.MeasurementModeMetaDataId);
            }
            if (!string.IsNullOrEmpty(measurementModeMetaData.TenantId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.TenantId == measurementModeMetaData.TenantId);
            }
            if (!string.IsNullOrEmpty(measurementModeMetaData.UserId))
            {
                lstMeasurementMode = lstMeasurementMode.Where(lst => lst.UserId == measurementModeMetaData.UserId);
            }

            MeasurementModeMetaData objMeasurementMode = lstMeasurementMode.FirstOrDefault();
            if (objMeasurementMode != null)
            {
                lstMeasurementModeMetaData.Remove(objMeasurementMode);
            }

            return objMeasurementMode;
        }
    }
}
