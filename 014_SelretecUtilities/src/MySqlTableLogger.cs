/*
 * Writes LogTable rows to a database table through ServiceStack OrmLite, using the connection
 * string and dialect provider given to the constructor. Activate opens the shared
 * DatabaseConnection and creates the table when it is missing. Inserts go through Flush, which
 * reuses that connection and reopens it when it has been cleared. GetExceptionDetails builds text
 * from an exception's message and stack trace.
 */
using System;
using System.Data;
using System.Linq;
using ServiceStack.OrmLite;

namespace Selretec.Utilities
{
    public class MySqlTableLogger : ITableLogger
    {
       

        public MySqlTableLogger(string connectionString, IOrmLiteDialectProvider provider)
        {
            ConnectionString = connectionString;
            Provider = provider;
        }

        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        private IDbConnection DatabaseConnection { get; set; }


        public void Activate()
        {
            var factory = new OrmLiteConnectionFactory(ConnectionString, false, Provider);
            DatabaseConnection = factory.Open();
            // The Message column is widened only when Activate itself created the table; a table
            // created later by FlushInternal keeps OrmLite's default column size.
            if (!DatabaseConnection.TableExists(typeof(LogTable).Name))
            {
                DatabaseConnection.CreateTableIfNotExists<LogTable>();
                
                // OrmLite creates a VARCHAR(8000) for in the database for a column flagged string
                string sqlModifyQuery = string.Format("ALTER TABLE {0} MODIFY {1} VARCHAR(20000)", typeof (LogTable).Name, "Message");
                
                DatabaseConnection.ExecuteSql(sqlModifyQuery);
            }
        }

        private void Flush(LogTable entity)
        {
            try
            {
                FlushInternal(entity);
            }
            catch (Exception)
            {
                // Any failure is treated as a broken connection: clearing it makes FlushInternal
                // open a new one and retry once, and if the retry also fails the entry is dropped
                // without an exception reaching the caller.
                DatabaseConnection = null;
                try
                {
                    FlushInternal(entity);
                }
                catch (Exception)
                {
                    DatabaseConnection = null;
                }
            }
        }

        private void FlushInternal(LogTable entity)
        {
            if (DatabaseConnection == null)
            {
                var factory = new OrmLiteConnectionFactory(ConnectionString, false, Provider);
                DatabaseConnection = factory.Open();

                // Create a table if not exist
                DatabaseConnection.CreateTableIfNotExists<LogTable>();
                Logger.Info("Created Log Table Connection");
            }

            // Insert the entity
            DatabaseConnection.Insert(entity);
        }

        private string GetExceptionDetails(Exception exception)
        {
            string exceptionDetail = GetExceptionString(exception);
            if (exception.InnerException != null)
            {
                // Only the immediate inner exception is added; deeper levels of nesting are not
                // included.
                exceptionDetail = exceptionDetail + "\n" + GetExceptionString(exception.InnerException);
            }
            return exceptionDetail;
        }

        private string GetExceptionString(Exception exception)
        {
            var properties = exception.GetType().GetProperties();
            // Reflection keeps only public properties named message or stacktrace in any casing,
            // so each exception yields lines like "Message = ..." joined by newlines, with null
            // values shown as empty.
            var filteredProperties = properties.Where(lst => (lst.Name.ToLower() == "message" || lst.Name.ToLower() == "stacktrace"));
            var properties2 = filteredProperties.Select(property => new {property.Name, Value = property.GetValue(exception, null)});
            var filteredFormattedProperties = properties2.Select(x => string.Format("{0} = {1}", x.Name, x.Value != null ? x.Value.ToString() : string.Empty));
            return string.Join("\n", filteredFormattedProperties);
        }
    }
}
