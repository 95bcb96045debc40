/*
 * Record for /DataLength, bound for GET, POST, PUT and DELETE, with a string id, code and name and
 * nullable audit dates.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DataLength", "GET,POST,PUT,DELETE")]
    
	public class DataLength
	{
		#region Properties

		public string DataLengthId { get; set; }

        public string DataLengthCode { get; set; }

        public string DataLengthName { get; set; }

		public string CreatedBy { get; set; }

		public DateTime? CreatedDate { get; set; }

		public string UpdatedBy { get; set; }

		public DateTime? UpdatedDate { get; set; }

		#endregion
	}}
