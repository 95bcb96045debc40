/*
 * Record for /DensityWhiteReference, accepted on GET, POST, PUT and DELETE, with a string id, code
 * and name and the same audit fields as the other lookup types.
 */
using System;
using ServiceStack.ServiceHost;

namespace Selretec.Rest.DTO
{
    [Route("/DensityWhiteReference", "GET,POST,PUT,DELETE")]

	public class DensityWhiteReference
	{
		#region Properties

		public string DensityWhiteReferenceId { get; set; }

        public string DensityWhiteReferenceCode { get; set; }

        public string DensityWhiteReferenceName { get; set; }

		public string CreatedBy { get; set; }

		public DateTime? CreatedDate { get; set; }

		public string UpdatedBy { get; set; }

		public DateTime? UpdatedDate { get; set; }

		#endregion
	}}
