using System;
using Selretec.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public static class Helper
    {
        public static IOrmLiteDialectProvider GetDBProvider(string providerName)
        {
            // Matching is exact and case-sensitive, so "mysql" or "SQLServer" fall through to
            // null.
            if (providerName == "MySQL")
            {
                return DBProvider.MySqlProvider;

            }

            else if (providerName == "SqlServer")
            {
                return DBProvider.SqlServerProvider;
            }
            // Any other name, including null, yields no dialect provider.
            return null;
        }

        /// <summary>
        /// method to get the kmopconnection string
        /// </summary>
        /// <returns>SelretecConnectionString</returns>
        public static string GetSelretecConnectionString()
        {
           return ConfigurationHelper.GetStorageConnectionString();   
        }


        /// <summary>
        /// method to get the Active Provider
        /// </summary>
        /// <returns>SelretecProvider</returns>
        public static string GetSelretecProvider()
        {
            return ConfigurationHelper.GetActiveStorage();
        }

        /// <summary>
        /// method to the get the timestamp
        /// </summary>
        /// <returns>TimeStamp</returns>
        public static DateTime GetSqlDate()
        {
            // UTC, not local time, so stored timestamps agree across servers in different zones.
            return DateTime.UtcNow;
        }

        /// <summary>
        /// method to the get the Tenant storage dll name
        /// </summary>
        public static string GetTenantStorageDllName()
        {
            return ConfigurationHelper.GetTenantStorageDllName();
        }

    }
}
