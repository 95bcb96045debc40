/*
 * Holds RemoteSetting records in a process-wide static list shared by every instance of the class.
 * Insert gives a record an id if it has none, stamps CreatedDate and appends the caller's object.
 * Get, Update and Delete select records by matching each non-empty RemoteSettingId, TenantId and
 * UserId on the argument, skipping empty ones. Get returns all matches, whereas Update and Delete
 * act on the first match only.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RemoteSettingDummyDAL : IRemoteSettingDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// Stores the caller's objects by reference, so edits to an inserted or returned object
        /// show up in later Get results without calling Update.
        /// </summary>
        private static readonly List<RemoteSetting> lstRemoteSetting = new List<RemoteSetting>();

        /// <summary>
        /// Example: an argument with only UserId u1 set returns every record of user u1 across all
        /// tenants; with all three fields empty it returns the whole store.
        /// </summary>
        public List<RemoteSetting> Get(RemoteSetting remoteSetting)
        {
            IEnumerable<RemoteSetting> lstAllRemoteSetting = lstRemoteSetting;
            if (!string.IsNullOrEmpty(remoteSetting.RemoteSettingId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.RemoteSettingId == remoteSetting.RemoteSettingId);
            }
            if (!string.IsNullOrEmpty(remoteSetting.TenantId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.TenantId == remoteSetting.TenantId);
            }
            if (!string.IsNullOrEmpty(remoteSetting.UserId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.UserId == remoteSetting.UserId);
            }

            // An empty result comes back as null rather than an empty list.
            if (lstAllRemoteSetting == null || lstAllRemoteSetting.Count() <= 0)
            {
                return null;
            }

            return lstAllRemoteSetting.ToList();
        }

        public RemoteSetting Insert(RemoteSetting remoteSetting)
        {
            // An id the caller already set is kept even if a stored record has it, so duplicates
            // are possible.
            if (string.IsNullOrEmpty(remoteSetting.RemoteSettingId))
            {
                remoteSetting.RemoteSettingId = Selretec.DAL.Utilities.CommonHelper.GetRowKey();
            }
            // Any CreatedDate the caller set is replaced.
            remoteSetting.CreatedDate = Selretec.DAL.Utilities.CommonHelper.GetCurrentUtcDateTime();
            lstRemoteSetting.Add(remoteSetting);

            return remoteSetting;
        }

        /// <summary>
        /// Only the first match is updated: the argument replaces it, keeping its id and
        /// CreatedDate. Returns null when nothing matches.
        /// </summary>
        public RemoteSetting Update(RemoteSetting remoteSetting)
        {
            IEnumerable<RemoteSetting> lstAllRemoteSetting = lstRemoteSetting;
            if (!string.IsNullOrEmpty(remoteSetting.RemoteSettingId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.RemoteSettingId == remoteSetting.RemoteSettingId);
            }
            if (!string.IsNullOrEmpty(remoteSetting.TenantId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.TenantId == remoteSetting.TenantId);
            }
            if (!string.IsNullOrEmpty(remoteSetting.UserId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.UserId == remoteSetting.UserId);
            }

            // The filter chain is read to its first match before the list is changed below,
            // because Remove during enumeration would throw.
            RemoteSetting objRemoteSetting = lstAllRemoteSetting.FirstOrDefault();
            if (objRemoteSetting != null)
            {
                lstRemoteSetting.Remove(objRemoteSetting);
                remoteSetting.RemoteSettingId = objRemoteSetting.RemoteSettingId;
                remoteSetting.CreatedDate = objRemoteSetting.CreatedDate;
                // From here the argument, not the old object, is the stored record: it carries the
                // old id and CreatedDate, and an UpdatedDate set to now.
                objRemoteSetting = remoteSetting;
                objRemoteSetting.UpdatedDate = Selretec.DAL.Utilities.CommonHelper.GetCurrentUtcDateTime();
                // Added at the end, so after an update the record moves behind the others, and a
                // later Update with a filter that matches several records may pick a different one
                // first.
                lstRemoteSetting.Add(objRemoteSetting);
            }

            return objRemoteSetting;
        }

        /// <summary>
        /// Removes and returns the first match only, or null if none; with id, TenantId and UserId
        /// all empty it removes whichever record is first in the list.
        /// </summary>
        public RemoteSetting Delete(RemoteSetting remoteSetting)
        {
            IEnumerable<RemoteSetting> lstAllRemoteSetting = lstRemoteSetting;
            if (!string.IsNullOrEmpty(remoteSetting.RemoteSettingId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.RemoteSettingId == remoteSetting.RemoteSettingId);
            }
            if (!string.IsNullOrEmpty(remoteSetting.TenantId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.TenantId == remoteSetting.TenantId);
            }
            if (!string.IsNullOrEmpty(remoteSetting.UserId))
            {
                lstAllRemoteSetting = lstAllRemoteSetting.Where(lst => lst.UserId == remoteSetting.UserId);
            }

            RemoteSetting objRemoteSetting = lstAllRemoteSetting.FirstOrDefault();
            if (objRemoteSetting != null)
            {
                lstRemoteSetting.Remove(objRemoteSetting);
            }

            return objRemoteSetting;
        }
    }
}
