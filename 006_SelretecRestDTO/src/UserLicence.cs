/*
 * Links a user to a licence type for a tenant, with an optional start and expiry date, a status
 * and audit fields.
 */
using System;
using System.Web;

namespace Selretec.Rest.DTO
{
    public class UserLicence
    {
        public string UserLicenceId { get; set; }

        public string TenantId { get; set; }

        public string UserId { get; set; }

        public string UserLicenceType { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// A plain bool, so it reads false when it is not set.
        /// </summary>
        public bool Status { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdatedOn { get; set; }
    }
}
