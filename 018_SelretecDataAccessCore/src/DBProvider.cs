/*
 * Exposes the OrmLite MySQL and SQL Server dialect providers as static properties, each returning
 * that dialect's shared Provider instance.
 */
using ServiceStack.OrmLite;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite.MySql;
using ServiceStack.OrmLite.SqlServer;

namespace Selretec.DataAccessCore
{
    public static class DBProvider
    {       
        public static IOrmLiteDialectProvider MySqlProvider
        {
            get
            {
                return MySqlDialect.Provider;
            }
        }

        public static IOrmLiteDialectProvider SqlServerProvider
        {
            get
            {
                return SqlServerDialect.Provider;
            }
        }
    }
}
