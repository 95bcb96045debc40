// Stand-in for the few ServiceStack v3 OrmLite members these parts name (ServiceStack.OrmLite), which no package serves:
// a dialect opens an ADO.NET connection, and the data calls run plain parameterised SQL through it.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace ServiceStack.OrmLite
{
    public interface IOrmLiteDialectProvider
    {
        IDbConnection CreateConnection(string connectionString);
    }

    public class OrmLiteConnectionFactory
    {
        private readonly string connectionString;
        private readonly IOrmLiteDialectProvider provider;

        /// <summary>
        /// autoDisposeConnection is ignored in this stub, so every Open call creates and opens a
        /// new connection; in OrmLite, passing false makes the factory keep one connection and hand
        /// that same one back each time.
        /// </summary>
        public OrmLiteConnectionFactory(string connectionString, bool autoDisposeConnection, IOrmLiteDialectProvider provider)
        {
            this.connectionString = connectionString;
            this.provider = provider;
        }

        public IDbConnection Open()
        {
            var connection = provider.CreateConnection(connectionString);
            connection.Open();
            return connection;
        }
    }

    public static class OrmLiteExtensions
    {
        public static bool TableExists(this IDbConnection db, string tableName)
        {
            using (var cmd = Command(db, "SELECT COUNT(*) FROM information_schema.tables WHERE table_name = @p0", tableName))
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        public static void CreateTableIfNotExists<T>(this IDbConnection db)
        {
            if (db.TableExists(typeof(T).Name)) return;
            // Here only a property named Id becomes the primary key and attributes are not read,
            // whereas OrmLite honours mapping attributes such as [PrimaryKey] and [Alias].
            var columns = typeof(T).GetProperties().Select(p => p.Name + " " + ColumnType(p.PropertyType) + (p.Name == "Id" ? " PRIMARY KEY" : ""));
            db.ExecuteSql("CREATE TABLE " + typeof(T).Name + " (" + string.Join(", ", columns) + ")");
        }

        public static int ExecuteSql(this IDbConnection db, string sql)
        {
            using (var cmd = Command(db, sql))
                return cmd.ExecuteNonQuery();
        }

        public static void Insert<T>(this IDbConnection db, T entity)
        {
            var props = typeof(T).GetProperties();
            var sql = "INSERT INTO " + typeof(T).Name + " (" + string.Join(", ", props.Select(p => p.Name)) + ") VALUES ("
                + string.Join(", ", props.Select((p, i) => "@p" + i)) + ")";
            using (var cmd = Command(db, sql, props.Select(p => p.GetValue(entity, null)).ToArray()))
                cmd.ExecuteNonQuery();
        }

        private static IDbCommand Command(IDbConnection db, string sql, params object[] values)
        {
            var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int)) return "INT";
            if (type == typeof(long)) return "BIGINT";
            if (type == typeof(bool)) return "BIT";
            if (type == typeof(DateTime)) return "DATETIME";
            if (type == typeof(double)) return "FLOAT";
            return "VARCHAR(8000)";
        }
    }
}

namespace ServiceStack.OrmLite.MySql
{
    /// <summary>
    /// MySQL through the ADO.NET provider registered as MySql.Data.MySqlClient (none ships here).
    /// </summary>
    public class MySqlDialect : IOrmLiteDialectProvider
    {
        public static IOrmLiteDialectProvider Provider { get; } = new MySqlDialect();

        public IDbConnection CreateConnection(string connectionString)
        {
            var connection = DbProviderFactories.GetFactory("MySql.Data.MySqlClient").CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }
    }
}

namespace ServiceStack.OrmLite.SqlServer
{
    public class SqlServerDialect : IOrmLiteDialectProvider
    {
        public static IOrmLiteDialectProvider Provider { get; } = new SqlServerDialect();

        public IDbConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }
    }
}
