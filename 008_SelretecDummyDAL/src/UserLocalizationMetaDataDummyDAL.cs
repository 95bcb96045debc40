namespace Selretec.DummyDAL
{
    using System.Collections.Generic;
    using ServiceStack.OrmLite;
    using Selretec.Rest.DTO;
    using Selretec.IDAL;

    /// <summary>
    /// Master Class of UserLocalizationMetaData.
    /// </summary>
    public class UserLocalizationMetaDataDummyDAL : IUserLocalizationMetaDataDAL
    {
        /// <summary>
        /// Kept only to satisfy the interface; this class never reads it.
        /// </summary>
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// Get and Provide UserLocalizationMetaData Details.
        /// </summary>
        /// <param name="UserLocalizationMetaData">NotNull, UserLocalizationMetaData based on TenantId.</param>
        /// <returns>List of UserLocalizationMetaData</returns>
        public List<UserLocalizationMetaData> Get(UserLocalizationMetaData userLocalizationMetaData)
        {
            // Always returns a new empty list, so a lookup never finds anything here.
            var resultLocalizationMetaData = new List<UserLocalizationMetaData>();
            return resultLocalizationMetaData;
        }

        /// <summary>
        /// Insert and provide UserLocalizationMetaData.
        /// </summary>
        /// <param name="UserLocalizationMetaData">NotNull, Complete UserLocalizationMetaData Details with proper information</param> 
        public UserLocalizationMetaData Insert(UserLocalizationMetaData userLocalizationMetaData)
        {
            // Nothing is stored; the argument comes back as given, with no id or dates set.
            return userLocalizationMetaData;
        }

        /// <summary>
        /// Update and Provide UserLocalizationMetaData.
        /// </summary>
        /// <param name="UserLocalizationMetaData">NotNull, Complete User Localization Meta Data Details with proper information</param> 
        public UserLocalizationMetaData Update(UserLocalizationMetaData userLocalizationMetaData)
        {
            // No stored record exists to change; the argument is returned untouched.
            return userLocalizationMetaData;
        }

        /// <summary>
        /// Permanent Delete the userLocalizationMetaData.
        /// </summary>
        /// <param name="UserLocalizationMetaData">NotNull, User Localization Meta Data Details with proper information</param> 
        public UserLocalizationMetaData Delete(UserLocalizationMetaData userLocalizationMetaData)
        {
            // Nothing is removed; the argument is returned as given.
            return userLocalizationMetaData;
        }        
    }
}
