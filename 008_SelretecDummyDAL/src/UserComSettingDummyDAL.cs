namespace Selretec.DummyDAL
{
    using System.Collections.Generic;
	using System.Linq;
    using ServiceStack.OrmLite;
    using Selretec.DAL.Utilities;
    using Selretec.Rest.DTO;
    using Selretec.IDAL;

    public class UserComSettingDummyDAL : IUserComSettingDAL 
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// Plain List with no locking; concurrent callers can corrupt it or see partial updates.
        /// </summary>
        private static readonly List<UserComSetting> lstComSetting = new List<UserComSetting>();
		
		/// <summary>
		/// Get and Provide UserComSetting Details.
		/// </summary>
		/// <param name="UserComSetting">NotNull, User Comm. Settings based on UserId, UserComSettingId, and so on.</param>
		/// <returns>List of UserComSetting</returns>
        public List<UserComSetting> Get(UserComSetting userComSetting)
        {
			//// Return List
            var query = lstComSetting.AsEnumerable();

            // Each filter applies only when its field is non-empty, so a probe with all three
            // empty matches every stored setting.
            if (!string.IsNullOrEmpty(userComSetting.UserId))
                query = query.Where(lst => lst.UserId == userComSetting.UserId);

            if (!string.IsNullOrEmpty(userComSetting.UserComSettingId))
                query = query.Where(lst => lst.UserComSettingId == userComSetting.UserComSettingId);

            if (!string.IsNullOrEmpty(userComSetting.TenantId))
                query = query.Where(lst => lst.TenantId == userComSetting.TenantId);

            // No match gives null rather than an empty list, so callers must check for null before
            // iterating.
            if (query == null || query.Count() <= 0)
                return null;


            return query.ToList();
        }
		
		/// <summary>
		/// Insert and provide UserComSetting.
		/// </summary>
		/// <param name="UserComSetting">NotNull, Complete User comm. Setting Details with proper information</param> 
        public UserComSetting Insert(UserComSetting userComSetting)
        {
            // A caller-supplied id is kept as is; nothing stops a duplicate id from being added
            // twice.
            if (string.IsNullOrEmpty(userComSetting.UserComSettingId))
			   userComSetting.UserComSettingId = CommonHelper.GetRowKey();

            // CreatedDate is always overwritten with the current UTC time, whatever the caller
            // set.
            userComSetting.CreatedDate = CommonHelper.GetCurrentUtcDateTime();

            // The caller's object itself is stored, so later changes to it through the caller's
            // reference also change the stored record.
            lstComSetting.Add(userComSetting);

            return userComSetting;
        }

		/// <summary>
		/// Update and Provide UserComSetting.
		/// </summary>
		/// <param name="UserComSetting">NotNull, Complete User comm Setting Details with proper information</param> 
        public UserComSetting Update(UserComSetting userComSetting)
		{
			var query = lstComSetting.AsEnumerable(); 

            if (!string.IsNullOrEmpty(userComSetting.UserId))
                query = query.Where(lst => lst.UserId == userComSetting.UserId);

            if (!string.IsNullOrEmpty(userComSetting.UserComSettingId))
                query = query.Where(lst => lst.UserComSettingId == userComSetting.UserComSettingId);

            if (!string.IsNullOrEmpty(userComSetting.TenantId))
                query = query.Where(lst => lst.TenantId == userComSetting.TenantId);

            // Only the first match is touched. With all filters empty this is simply the first
            // stored record.
            var updateComSetting = query.FirstOrDefault();

			if(updateComSetting != null)
            {
                // The stored object is removed and added back, which moves it to the end of the
                // list. The incoming values replace it, keeping its id and CreatedDate.
                lstComSetting.Remove(updateComSetting);
                userComSetting.UserComSettingId = updateComSetting.UserComSettingId;
                userComSetting.CreatedDate = updateComSetting.CreatedDate;
                updateComSetting = userComSetting;
                updateComSetting.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
                lstComSetting.Add(updateComSetting);
            }

            return updateComSetting;
        }

		/// <summary>
		/// Permanent Delete the userComSetting.
		/// </summary>
		/// <param name="UserComSetting">NotNull, Complete User Comm Setting Details with proper information</param> 
        public UserComSetting Delete(UserComSetting userComSetting)
        {
            // Nothing is removed; the argument comes back unchanged.
            return userComSetting;
        }

        /// <summary>
        /// Matches on UserId and TenantId only and returns the first match's id, or an empty string
        /// when nothing matches.
        /// </summary>
        public string IsComSettingRecordExist(UserComSetting userComSetting)
        {
            var query = lstComSetting.AsEnumerable();

            if (!string.IsNullOrEmpty(userComSetting.UserId))
                query = query.Where(lst => lst.UserId == userComSetting.UserId);

            if (!string.IsNullOrEmpty(userComSetting.TenantId))
                query = query.Where(lst => lst.TenantId == userComSetting.TenantId);

            var getRecord = query.FirstOrDefault();

            if (getRecord != null)
                return getRecord.UserComSettingId;
            else
                return string.Empty;

        }
    }
}
