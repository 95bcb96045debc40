/*
 * Opens a SQLite-backed database source from a file path, throwing when the file is missing. If
 * the source constructor raises IncompatibleDB_Exception, the user is asked, in localized text
 * where available, whether to back up and delete the file, and the application then shuts down
 * whatever they answer.
 */
using Cal.CalDB.SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;


namespace Cal.CalDB
{
    public static class CalDB_SourceFactory
    {
        public static readonly string DELETE_DB_Key = "DELETE_DB_Confirmation";
        

        static public ICalDB_Source GetDB_Source_FromFile(string filePath, IDB_Localizer localizer)
        {
            try
            {
                // FileNotFoundException isn't caught below, so a missing file reaches the caller
                // instead of prompting deletion.
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException("Database file does not exist at path: " + filePath);
                }

                return new CalDB_SQLite_Source(filePath, localizer);
            }
            catch (IncompatibleDB_Exception)
            {
                DoAskDelete(filePath, localizer);
                System.Windows.Application.Current.Shutdown();
            }

            // Reached only after the incompatible-database path, so callers get null there.
            return null;
        }

        private static void DoAskDelete(string filePath, IDB_Localizer localizer)
        {
            string askDelText = "Database file at location \"" + filePath + "\" is corrupt. The application must shut down. We can make a backup and delete the corrupt file?";
            string lString = localizer.SelectedDefinition.Localize(DELETE_DB_Key);
            // Blank text, or the key echoed back, counts as untranslated, keeping the English
            // default.
            if(!string.IsNullOrWhiteSpace(lString) && lString != DELETE_DB_Key)
            {
                lString = lString.Replace("{0}", filePath);
                askDelText = lString;
            }

            if (MessageBox.Show(askDelText, "", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                DoBackupDelete(filePath);
            }
        }

        private static void DoBackupDelete(string path)
        {
            FileInfo fi = new FileInfo(path);
            if (fi.Exists)
            {
                string extension = fi.Extension.TrimStart('.');
                int bkpCount = 1;
                string newName = String.Format("Backup_{0}.{1}", bkpCount, extension);
                string fullPath = Path.Combine(fi.DirectoryName, newName);
                // Probes Backup_1, Backup_2 and so on in the same folder; for data.db with
                // Backup_1.db present, the copy becomes Backup_2.db.
                while (File.Exists(fullPath))
                {
                    bkpCount++;
                    newName = String.Format("Backup_{0}.{1}", bkpCount, extension);
                    fullPath = Path.Combine(fi.DirectoryName, newName);
                }
                // The copy comes first so the file is deleted only once a backup exists.
                fi.CopyTo(fullPath);
                fi.Delete();
            }
        }
    }
}
