/*
 * Checks that CalDB_SQLite_Source opens a real SQLite file and refuses a plain text file with
 * IncompatibleDB_Exception, using fixed file names in the temp folder.
 */
using System.IO;
using Cal.CalDB.SQLite;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests.WpfTools
{
    public class CalDBTests
    {
        [Fact]
        public void OpensSqliteDatabase()
        {
            string path = Path.Combine(Path.GetTempPath(), "wpftools_cal.db");
            File.Delete(path);
            using (var connection = new SqliteConnection("Data Source=" + path))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "CREATE TABLE Meters(Id INTEGER PRIMARY KEY, Name TEXT)";
                command.ExecuteNonQuery();
            }
            // Clearing the pools releases pooled connections to the file before the source opens
            // it.
            SqliteConnection.ClearAllPools();

            Assert.NotNull(new CalDB_SQLite_Source(path, null));
        }

        [Fact]
        public void RefusesTextFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "wpftools_notes.db");
            File.WriteAllText(path, "these are notes, not a database\n");

            Assert.Throws<IncompatibleDB_Exception>(() => new CalDB_SQLite_Source(path, null));
        }
    }
}
