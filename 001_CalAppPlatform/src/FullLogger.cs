/*
 * Writes timestamped, padded text lines to a log file, either one fixed file or one file per day
 * in a directory. On each write FullLogger filters the message by a bit mask, picks or replaces
 * the current LogFileHandle, and formats the line. LogFileHandle opens the file for appending and
 * shares one synchronized writer per path among all handles in the process. A named event derived
 * from the path lets one writer at a time touch the file, also across processes. SetLogPath
 * changes the target, and the change takes effect on the next write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CalAppPlatform
{

    public class FullLogger : ICalLogWriter, ICalLoggingSettablePath
    {
        /// <summary>
        /// Null means daily files named by date; a value means one fixed file under
        /// fullDirecotryPath.
        /// </summary>
        private string fileName = null;
        private string fullDirecotryPath;
        private LogFileHandle currentWriter;
        /// <summary>
        /// Device labels are cut or padded to exactly this many characters.
        /// </summary>
        static int PaddingWidth = 20;
        /// <summary>
        /// PaddingWidth = 20;
        /// </summary>
        public FullLogger(string directory) : this(directory, null) { }
        /// <summary>
        /// PaddingWidth = 20;
        /// </summary>
        public FullLogger(string directory, string fileName)
        {
            this.fullDirecotryPath = directory;
            // Default mask of 1; a level is written only if all its bits fall within the mask.
            LogLevel = 1;
            this.fileName = fileName;
            // Opens the file now, so the "Starting Logging" line appears at construction rather
            // than at the first message.
            GetCurrentFile();
        }
        public int LogLevel { get; set; }
        public bool WriteDLLMessageDelegate(StringBuilder message, LoggingLevels loggingLevel)
        {
            return WriteDLLMessage(loggingLevel.ToString(), message.ToString(), loggingLevel);
        }
        public bool WriteDLLMessage(string message, LoggingLevels loggingLevel)
        {
            return WriteDLLMessage(loggingLevel.ToString(), message, loggingLevel);
        }
        public bool WriteDLLMessage(string device, string message, LoggingLevels loggingLevel)
        {
            try
            {
                // A level passes when all its bits are in the mask. With LogLevel 3, a level
                // valued 2 gives 2 & 3 == 2 and is written, while a level valued 4 gives 0 and is
                // dropped.
                if ((loggingLevel & (LoggingLevels)LogLevel) == loggingLevel)
                {
                    WriteFormatedLine(GetCurrentFile(), device, message);
                }
                return true;
            }
            catch
            {
                // Any failure while opening or writing is swallowed and shows only as the false
                // return.
                return false;
            }
        }
        /// <summary>
        /// Can log a message out to the logger
        /// </summary>
        /// <param name="device">device or software category that is supposed to be logged</param>
        /// <param name="message">string message to be logged</param>
        public void WriteLog(LoggingCategory device, string message)
        {
            this.WriteDLLMessage(device.ToString(), message, LoggingLevels.LEVEL_UI);
        }
        /// <summary>
        /// Can log a message out to the logger
        /// </summary>
        /// <param name="device">device or software category that is supposed to be logged</param>
        /// <param name="message">string message to be logged</param>
        public void WriteLog(string device, string message)
        {
            this.WriteDLLMessage(device, message, LoggingLevels.LEVEL_UI);
        }

        /// <summary>
        /// Can log a message out to the logger
        /// </summary>
        /// <param name="device">device or software category that is supposed to be logged</param>
        /// <param name="message">string message to be logged</param>
        public void WriteLogError(string device, string message)
        {
            // Skips both the level check and the try/catch, so it always writes and lets an
            // exception reach the caller.
            WriteFormatedLine(GetCurrentFile(), device, message);
        }
        #region ICalLoggingSettablePath Members

        /// <summary>
        /// Takes the directory and file name from the path. On the next write, GetCurrentFile opens
        /// the new file because the full path no longer matches.
        /// </summary>
        public void SetLogPath(string path)
        {
            FileInfo pathInfo = new FileInfo(path);
            this.fullDirecotryPath = pathInfo.DirectoryName;
            this.fileName = pathInfo.Name;
        }

        #endregion
        /// <summary>
        /// Returns the handle to write through. It creates a new one when the fixed path has
        /// changed, when none exists yet, or when the date has moved past the current daily file's
        /// date.
        /// </summary>
        LogFileHandle GetCurrentFile()
        {
            if (fileName != null)
            {
                string fullPath = Path.GetFullPath(Path.Combine(fullDirecotryPath, fileName));
                // Path.GetFullPath normalises the path so it compares against FileInfo.FullName in
                // the same form.
                if (currentWriter == null || currentWriter.LogFile.FullName != fullPath)
                {
                    // Checked again inside the lock, so two threads that both saw a mismatch
                    // create only one handle.
                    lock (this)
                    {
                        if (currentWriter == null || currentWriter.LogFile.FullName != fullPath)
                        {
                            currentWriter = new LogFileHandle(fullPath);
                        }
                    }
                }
            }
            else if (currentWriter == null)
            {
                lock (this)
                {
                    if (currentWriter == null)
                    {
                        currentWriter = new LogFileHandle(fullDirecotryPath, DateTime.Now);
                    }
                }
            }
            else if (DateTime.Today != currentWriter.FileDate.Date)
            {
                // Daily roll-over: the first write after midnight opens a file named for the new
                // day.
                lock (this)
                {
                    if (DateTime.Today != currentWriter.FileDate.Date)
                    {
                        currentWriter = new LogFileHandle(fullDirecotryPath, DateTime.Now);
                    }
                }
            }
            return currentWriter;
        }

        /// <summary>
        /// Builds "timestamp - label: message" and hands it to the handle. A device such as
        /// "Camera" becomes "Camera" followed by 14 spaces.
        /// </summary>
        private static void WriteFormatedLine(LogFileHandle writer, string device, string message)
        {
            if (device.Length > PaddingWidth)
            {
                device = device.Substring(0, PaddingWidth);
            }
            device = device.PadRight(PaddingWidth, ' ');
            // The timestamp applies the culture's universal sortable pattern to local time.
            message =
                string.Format(
                    "{0} - {1}: {2}",
                    DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern),
                    device,
                    message);

            writer.WriteLine(message);
        }
        /// <summary>
        /// Disposable wrapper around a text writer opened on a log file.
        /// </summary>
        private class LogFileHandle : IDisposable
        {
            /// <summary>
            /// Shared by every handle in the process, so handles for the same path reuse one writer
            /// instead of opening the file twice.
            /// </summary>
            static Dictionary<string, TextWriter> AllStreamWriters = new Dictionary<string, TextWriter>();
            /// <summary>
            /// One named event per path. Named events are visible to other processes, so writers in
            /// separate processes take turns.
            /// </summary>
            EventWaitHandle waitHandle;

            public DateTime FileDate { get; private set; }
            protected TextWriter Writer { get; private set; }
            public FileInfo LogFile { get; private set; }

            public LogFileHandle(string logDir, DateTime fileDate)
            {
                FileDate = fileDate;
                // The name is the year followed by the two-digit month and day, so month 3 and day
                // 5 end in "0305.log".
                string filename = string.Format("{0}{1}{2}.log", fileDate.Year, fileDate.Month.ToString("00"), FileDate.Day.ToString("00"));
                string fullPath = Path.Combine(logDir, filename);
                SetupTextFile(fullPath);
            }
            public LogFileHandle(string fullPath)
            {
                SetupTextFile(fullPath);
            }

            private void SetupTextFile(string fullFileName)
            {
                // Created signalled and auto-reset, so the first WaitOne passes and resets it.
                // Backslashes become underscores because Windows reads a backslash in an event
                // name as a namespace separator.
                waitHandle = new EventWaitHandle(true, System.Threading.EventResetMode.AutoReset, fullFileName.Replace('\\', '_'));
                waitHandle.WaitOne();
                try
                {
                    LogFile = new FileInfo(fullFileName);
                    if (!LogFile.Directory.Exists)
                    {
                        LogFile.Directory.Create();
                    }
                    lock (AllStreamWriters)
                    {
                        if (AllStreamWriters.ContainsKey(fullFileName))
                        {
                            Writer = AllStreamWriters[fullFileName];
                        }
                        else
                        {
                            // Append mode keeps earlier content, and FileShare.ReadWrite lets
                            // others open the file while it is held.
                            StreamWriter temp = new StreamWriter(new FileStream(fullFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                            Writer = TextWriter.Synchronized(temp);
                            // The synchronized wrapper is stored, so a later handle for this path
                            // writes through the same wrapper.
                            AllStreamWriters[fullFileName] = Writer;

                        }
                    }



                    // Two blank lines separate this session's output from earlier content in the
                    // file.
                    Writer.WriteLine();
                    Writer.WriteLine();
                }
                finally
                {
                    // Set in finally, so a failure above does not leave the event unsignalled for
                    // every later writer.
                    waitHandle.Set();
                }
                // Must run after Set: WriteLine waits on the same auto-reset event, which would
                // otherwise still be reset and block forever.
                FullLogger.WriteFormatedLine(this, "Logger Create", "Starting Logging");
            }

            public void WriteLine(string line)
            {
                // Waits on the event, which resets it automatically, and then sets it again so the
                // next writer can proceed.
                waitHandle.WaitOne();
                // The lock adds exclusion on this handle within the process, on top of the event
                // and the synchronized writer.
                lock (this)
                {
                    try
                    {
                        Writer.WriteLine(line);
                        // Flushing each line hands it to the file at once, so the log stays
                        // current if the process ends abruptly.
                        Writer.Flush();
                    }
                    finally
                    {
                        waitHandle.Set();
                    }
                }
            }
            #region IDisposable Members

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
            bool _disposed;

            /// <summary>
            /// Only an explicit Dispose closes the event handle and the writer; the finalizer path
            /// only marks the object disposed.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {

                if (!_disposed)
                {
                    if (disposing)
                    {
                        if (Writer != null)
                        {
                            waitHandle.Dispose();
                            Writer.Close();
                            Writer.Dispose();

                        }
                    }
                    _disposed = true;
                }

            }

            #endregion


            ~LogFileHandle()
            {
                Dispose(false);
            }
        }
    }

}
