using Microsoft.Data.Sqlite;

namespace Cal.CalDB.SQLite
{
    /// <summary>
    /// A calibration database in an existing SQLite 3 file. The constructor reads the file's schema,
    /// so a file that SQLite cannot read as a database is refused at once.
    /// </summary>
    public class CalDB_SQLite_Source : ICalDB_Source
    {
        // SQLite result codes for a file that is not a database or is damaged.
        const int SQLITE_CORRUPT = 11;
        const int SQLITE_NOTADB = 26;

        private readonly string connectionString;

        public CalDB_SQLite_Source(string filePath, IDB_Localizer localizer)
        {
            // Unpooled, so a refused file's handle is closed at once and the file can be deleted.
            connectionString = new SqliteConnectionStringBuilder { DataSource = filePath, Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString();

            try
            {
                using (var connection = new SqliteConnection(connectionString))
                using (var command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = "SELECT count(*) FROM sqlite_master";
                    command.ExecuteScalar();
                }
            }
            catch (SqliteException e) when (e.SqliteErrorCode == SQLITE_NOTADB || e.SqliteErrorCode == SQLITE_CORRUPT)
            {
                throw new IncompatibleDB_Exception("Not a calibration database: " + filePath, e);
            }
        }
    }
}
