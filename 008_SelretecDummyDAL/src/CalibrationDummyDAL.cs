/*
 * Keeps calibration records in one static in-memory list shared by all instances for the life of
 * the process, in place of a database. Get, Update, Delete and GetLastCalibrationDate each narrow
 * that list by the fields of the passed calibration that are non-empty, combining them so a record
 * must match all of them. Insert assigns an id when none is given, stamps CreatedDate and appends.
 * Update and Delete act only on the first matching record in list order.
 */
namespace Selretec.DummyDAL
{
    using Selretec.DAL.Utilities;
	using Selretec.IDAL;
	using Selretec.Rest.DTO;
	using ServiceStack.OrmLite;
	using System.Collections.Generic;
	using System.Linq;
	using System;

	/// <summary>
	/// Master Class of Calibration.
	/// </summary>
    public class CalibrationDummyDAL : ICalibrationDAL
    {
		private static readonly List<Calibration> lstCalibration = new List<Calibration>();

		/// <summary>
		/// Neither ConnectionString nor Provider is read by any method in this class.
		/// </summary>
		public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
		
		/// <summary>
		/// Get and Provide Calibration Details.
		/// </summary>
		/// <param name="Calibration">NotNull, Calibration based on CalibrationId, TenantId, UserId, ConnectId, Instrument Code, and Isactive.</param>
		/// <returns>List of Calibration</returns>
        public List<Calibration> Get(Calibration calibration)
        {
			//// Return List
            var query = lstCalibration.AsEnumerable();

            // A filter is added only when its field is non-empty, so empty fields match
            // everything; with UserId "u1" and TenantId "t1" set, only records having both values
            // are returned, and a probe with every field empty returns the whole list.
            if (!string.IsNullOrEmpty(calibration.UserId))
                query = query.Where(lst => lst.UserId == calibration.UserId);

            if (!string.IsNullOrEmpty(calibration.CalibrationId))
                query = query.Where(lst => lst.CalibrationId == calibration.CalibrationId);

            if (!string.IsNullOrEmpty(calibration.TenantId))
                query = query.Where(lst => lst.TenantId == calibration.TenantId);

            if (!string.IsNullOrEmpty(calibration.ConnectId))
                query = query.Where(lst => lst.ConnectId == calibration.ConnectId);

            if (!string.IsNullOrEmpty(calibration.InstrumentCode))
                query = query.Where(lst => lst.InstrumentCode == calibration.InstrumentCode);

            if (!string.IsNullOrEmpty(calibration.CalibrationType))
                query = query.Where(lst => lst.CalibrationType == calibration.CalibrationType);                      
          
		   // Callers get null, not an empty list, when nothing matches.
		   if (query == null || query.Count() <= 0)
                return null;

            var resultLocalization = query.ToList();
            return resultLocalization;
        }
		
		/// <summary>
		/// Insert and provide Calibration.
		/// </summary>
		/// <param name="Calibration">NotNull, Complete Calibration Details with proper information</param> 
        public Calibration Insert(Calibration calibration)
        {
		   // A caller-supplied id is kept without checking for an existing record, so two inserts
		   // with the same id both stay in the list.
		   if (string.IsNullOrEmpty(calibration.CalibrationId))
			   calibration.CalibrationId = CommonHelper.GetRowKey();

            // CreatedDate is always overwritten, even if the caller set one.
            calibration.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            
            lstCalibration.Add(calibration);

            return calibration;
        }
		
		/// <summary>
		/// Update and Provide Calibration.
		/// </summary>
		/// <param name="Calibration">NotNull, Complete Calibration Details with proper information</param> 
		 public Calibration Update(Calibration calibration)
		{
			// Update narrows only by UserId, CalibrationId and TenantId; other fields such as
			// InstrumentCode do not narrow the match, and with all three empty the first stored
			// record is the one replaced.
			var query = lstCalibration.AsEnumerable(); 

            if (!string.IsNullOrEmpty(calibration.UserId))
                query = query.Where(lst => lst.UserId == calibration.UserId);

            if (!string.IsNullOrEmpty(calibration.CalibrationId))
                query = query.Where(lst => lst.CalibrationId == calibration.CalibrationId);

            if (!string.IsNullOrEmpty(calibration.TenantId))
                query = query.Where(lst => lst.TenantId == calibration.TenantId);

            // Only the first match is updated; the incoming values replace it, keeping its id and CreatedDate.
            var updateCalibration = query.FirstOrDefault();

			if(updateCalibration != null)
            {
                // Removing and re-adding moves the record to the end of the list, which changes
                // which record a later FirstOrDefault picks when several match.
                lstCalibration.Remove(updateCalibration);
                calibration.CalibrationId = updateCalibration.CalibrationId;
                calibration.CreatedDate = updateCalibration.CreatedDate;
                updateCalibration = calibration;
                updateCalibration.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
                lstCalibration.Add(updateCalibration);
            }           

		  // Null is returned when nothing matched, and the list is left unchanged.
		  return updateCalibration;           
		}
		
		/// <summary>
		/// Permanent Delete the Calibration.
		/// </summary>
		/// <param name="Calibration">NotNull, Complete Calibration Details with proper information</param> 
        public Calibration Delete(Calibration calibration)
        {
            // Delete uses the same three filters as Update, so with all three empty it removes the
            // first stored record.
            var query = lstCalibration.AsEnumerable();

            if (!string.IsNullOrEmpty(calibration.UserId))
                query = query.Where(lst => lst.UserId == calibration.UserId);

            if (!string.IsNullOrEmpty(calibration.CalibrationId))
                query = query.Where(lst => lst.CalibrationId == calibration.CalibrationId);

            if (!string.IsNullOrEmpty(calibration.TenantId))
                query = query.Where(lst => lst.TenantId == calibration.TenantId);

            var updateCalibration = query.FirstOrDefault();

			if(updateCalibration != null)
            {
                lstCalibration.Remove(updateCalibration);
            }           

		  return updateCalibration;           
        }

      /// <summary>
      /// Returns the match with the newest CalibrationDate.
      /// </summary>
      public LastCalibration GetLastCalibrationDate(Calibration calibration)
        {
            // This lookup filters on six fields, including CalibrationStatus, which Get does not
            // use, and it ignores ConnectId.
            var query = lstCalibration.AsEnumerable();

            if (!string.IsNullOrEmpty(calibration.UserId))
                query = query.Where(lst => lst.UserId == calibration.UserId);

            if (!string.IsNullOrEmpty(calibration.CalibrationId))
                query = query.Where(lst => lst.CalibrationId == calibration.CalibrationId);

            if (!string.IsNullOrEmpty(calibration.TenantId))
                query = query.Where(lst => lst.TenantId == calibration.TenantId);

            if (!string.IsNullOrEmpty(calibration.InstrumentCode))
                query = query.Where(lst => lst.InstrumentCode == calibration.InstrumentCode);

            if (!string.IsNullOrEmpty(calibration.CalibrationType))
                query = query.Where(lst => lst.CalibrationType == calibration.CalibrationType);

            if (!string.IsNullOrEmpty(calibration.CalibrationStatus))
                query = query.Where(lst => lst.CalibrationStatus == calibration.CalibrationStatus);

            // LINQ ordering is stable, so among records with equal CalibrationDate the one stored
            // earliest in the list is returned.
            var updateCalibration = query.OrderByDescending(lst => lst.CalibrationDate).FirstOrDefault();

            if (updateCalibration != null)
            {
                // TranslateTo builds a new LastCalibration and fills its properties from the
                // same-named properties of the match.
                var device = ServiceStack.Common.ReflectionExtensions.TranslateTo<LastCalibration>(updateCalibration);
                return device;
            }
            // No match gives null rather than an empty LastCalibration.
            return null;
        }
    }
}
