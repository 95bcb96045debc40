/*
 * Keeps UserInstrumentStatus records in memory behind IUserInstrumentStatusDAL, in one static list
 * shared by every instance. Get and IsInstrumentStatusRecordExist narrow the list by each
 * non-empty UserId, UserInstrumentStatusId or TenantId on the input, skipping empty fields. Update
 * and Delete also narrow by ConnectId. Insert sets an id when it is missing and always stamps
 * CreatedDate, and Update carries the matched record's id and CreatedDate over onto the record
 * that replaces it.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Selretec.DummyDAL
{
    public class UserInstrumentStatusDummyDAL : IUserInstrumentStatusDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// Static, so all instances share one store for the life of the process.
        /// </summary>
        private static readonly List<UserInstrumentStatus> lstUserInstrumentStatus = new List<UserInstrumentStatus>();

        /// <summary>
        /// An input with all three fields empty matches every record. A ConnectId on the input is
        /// not used here.
        /// </summary>
        public List<UserInstrumentStatus> Get(UserInstrumentStatus userInstrumentStatus)
        {
            IEnumerable<UserInstrumentStatus> tbl;
            tbl = lstUserInstrumentStatus;

            if (!string.IsNullOrEmpty(userInstrumentStatus.UserId))
                tbl = tbl.Where(lst => lst.UserId == userInstrumentStatus.UserId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.UserInstrumentStatusId))
                tbl = tbl.Where(lst => lst.UserInstrumentStatusId == userInstrumentStatus.UserInstrumentStatusId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == userInstrumentStatus.TenantId);

            // No match returns null rather than an empty list.
            if (tbl == null || tbl.Count() <= 0)
                return null;

            return tbl.ToList();
        }

        public UserInstrumentStatus Insert(UserInstrumentStatus userInstrumentStatus)
        {

            // A given id is kept and not checked for duplicates.
            if (string.IsNullOrEmpty(userInstrumentStatus.UserInstrumentStatusId))
            {
                userInstrumentStatus.UserInstrumentStatusId = CommonHelper.GetRowKey();
            }
            // CreatedDate is overwritten even if the caller set one, so it always holds the insert
            // time.
            userInstrumentStatus.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            
            lstUserInstrumentStatus.Add(userInstrumentStatus);

            return userInstrumentStatus;
        }

        /// <summary>
        /// Filters on four fields, ConnectId included; the input replaces the first match, keeping
        /// its id and CreatedDate. Returns null when nothing matches.
        /// </summary>
        public UserInstrumentStatus Update(UserInstrumentStatus userInstrumentStatus)
        {
            IEnumerable<UserInstrumentStatus> tbl;
            tbl = lstUserInstrumentStatus;

            if (!string.IsNullOrEmpty(userInstrumentStatus.UserId))
                tbl = tbl.Where(lst => lst.UserId == userInstrumentStatus.UserId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.UserInstrumentStatusId))
                tbl = tbl.Where(lst => lst.UserInstrumentStatusId == userInstrumentStatus.UserInstrumentStatusId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == userInstrumentStatus.TenantId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.ConnectId))
                tbl = tbl.Where(lst => lst.ConnectId == userInstrumentStatus.ConnectId);


            // Only the first match in list order is replaced, even when the filters match several.
            UserInstrumentStatus userInstDB = tbl.FirstOrDefault();
            if (userInstDB != null)
            {
                // Remove then Add moves the record to the end of the list. The stored object
                // becomes the caller's instance, so the caller's later edits reach the store.
                lstUserInstrumentStatus.Remove(userInstDB);
                userInstrumentStatus.UserInstrumentStatusId = userInstDB.UserInstrumentStatusId;
                userInstrumentStatus.CreatedDate = userInstDB.CreatedDate;
                userInstDB = userInstrumentStatus;
                userInstDB.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
                lstUserInstrumentStatus.Add(userInstDB);
            }

            return userInstDB;
        }

        /// <summary>
        /// Uses the same four filters as Update and removes only the first match; with every field
        /// empty that is the first record in the list. It returns the removed record or null.
        /// </summary>
        public UserInstrumentStatus Delete(UserInstrumentStatus userInstrumentStatus)
        {
            IEnumerable<UserInstrumentStatus> tbl;
            tbl = lstUserInstrumentStatus;

            if (!string.IsNullOrEmpty(userInstrumentStatus.UserId))
                tbl = tbl.Where(lst => lst.UserId == userInstrumentStatus.UserId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.UserInstrumentStatusId))
                tbl = tbl.Where(lst => lst.UserInstrumentStatusId == userInstrumentStatus.UserInstrumentStatusId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == userInstrumentStatus.TenantId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.ConnectId))
                tbl = tbl.Where(lst => lst.ConnectId == userInstrumentStatus.ConnectId);

            UserInstrumentStatus instDB = tbl.FirstOrDefault();
            if (instDB != null)
            {
                lstUserInstrumentStatus.Remove(instDB);
            }

            return instDB;


        }

        /// <summary>
        /// Returns the id of the first record matching the non-empty UserId, UserInstrumentStatusId
        /// and TenantId, or an empty string when none matches, and ConnectId is ignored. For
        /// example, with only UserId set and two records for that user, it returns the id of the
        /// record that sits earlier in the list.
        /// </summary>
        public string IsInstrumentStatusRecordExist(UserInstrumentStatus userInstrumentStatus)
        {
            IEnumerable<UserInstrumentStatus> tbl;
            tbl = lstUserInstrumentStatus;

            if (!string.IsNullOrEmpty(userInstrumentStatus.UserId))
                tbl = tbl.Where(lst => lst.UserId == userInstrumentStatus.UserId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.UserInstrumentStatusId))
                tbl = tbl.Where(lst => lst.UserInstrumentStatusId == userInstrumentStatus.UserInstrumentStatusId);
            if (!string.IsNullOrEmpty(userInstrumentStatus.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == userInstrumentStatus.TenantId);


            if (tbl == null || tbl.Count() <= 0)
                return string.Empty;

            return tbl.First().UserInstrumentStatusId;
        }
    }
}
