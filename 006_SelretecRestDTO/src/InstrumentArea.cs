/*
 * Instrument area record for /InstrumentArea under GET, POST, PUT and DELETE, holding an id, a
 * code, a name and audit fields.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/InstrumentArea", "GET,POST,PUT,DELETE")]

	public class InstrumentArea
	{
		#region Properties

		public string InstrumentAreaId { get; set; }

        public string InstrumentAreaCode { get; set; }

        public string InstrumentAreaName { get; set; }

		public string CreatedBy { get; set; }

		public DateTime? CreatedDate { get; set; }

		public string UpdatedBy { get; set; }

		public DateTime? UpdatedDate { get; set; }

		#endregion
	}}
