/*
 * Record type for /CalibrationMode, accepted by ServiceStack on GET, POST, PUT and DELETE; besides
 * an id, a code and a name it keeps creator and updater names with nullable timestamps.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/CalibrationMode", "GET,POST,PUT,DELETE")]
    
	public class CalibrationMode
	{
		#region Properties

		public string CalibrationModeId { get; set; }

        public string CalibrationModeCode { get; set; }

        public string CalibrationModeName { get; set; }

		public string CreatedBy { get; set; }

		public DateTime? CreatedDate { get; set; }

		public string UpdatedBy { get; set; }

		public DateTime? UpdatedDate { get; set; }

		#endregion
	}}
