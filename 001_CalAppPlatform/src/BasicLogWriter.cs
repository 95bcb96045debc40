/*
 * Appends log lines to one text file per calendar day inside a fixed directory. Each write asks
 * GetCurrentFile for the day's writer, which opens a new LogFileHandle on first use or once the
 * date has moved on. WriteFormatedLine then stamps, aligns and flushes every line.
 */
using System;
using System.IO;

namespace CalAppPlatform
{
	public class BasicLogWriter : ICalLogWriter
	{
		private string fullDirecotryPath;

		private LogFileHandle currentWriter = null;

		public BasicLogWriter(string directory)
		{
			fullDirecotryPath = directory;
		}

		#region ICalLogWriter Region
		public int LogLevel { get; set; }

		public void WriteLog(string device, string message)
		{
			WriteFormatedLine(GetCurrentFile(), device, message);
		}
		/// <summary>
		/// Errors and ordinary messages take the same path and land in the same daily file.
		/// </summary>
		public void WriteLogError(string device, string message)
		{
			WriteFormatedLine(GetCurrentFile(),device, message);
		}

		#endregion


		public void SetLogPath(string path)
		{
		}
		private TextWriter GetCurrentFile()
		{
			// The lock stops two threads from both opening a handle for the same day. Because the
			// file is opened in append mode, a restart on the same day continues the existing
			// file.
			lock (this)
			{
				if (currentWriter == null)
				{
					currentWriter = new LogFileHandle(fullDirecotryPath, DateTime.Now);
				}
				else if (DateTime.Today != currentWriter.FileDate.Date)
				{
					currentWriter = new LogFileHandle(fullDirecotryPath, DateTime.Now);
				}
			}
			return currentWriter.Writer;
		}



		private static void WriteFormatedLine(TextWriter writer, string device, string message)
		{
			// Device names are cut or padded to exactly 20 characters so the message column lines
			// up; "Display" becomes "Display" followed by 13 spaces.
			if (device.Length > 20) device = device.Substring(0, 20);
			device = device.PadRight(20, ' ');
			message = string.Format("{0} - {1}: {2}", DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern), device, message);
			writer.WriteLine(message);
			// Flushing after every line puts each entry in the file even if the writer is never
			// disposed.
			writer.Flush();
		}

		class LogFileHandle : IDisposable
		{
			private bool _disposed = false;
			public DateTime FileDate { get; private set; }
			public TextWriter Writer { get; private set; }

			public LogFileHandle(string logDir, DateTime fileDate)
			{
				this.FileDate = fileDate;
				// The file name is the year, then the two-digit month and day, with a .log
				// extension, so the files sort by date.
				var filename = string.Format("{0}{1}{2}.log", fileDate.Year, fileDate.Month.ToString("00"), FileDate.Day.ToString("00"));
				var fileFullPath = Path.Combine(logDir, filename);
				SetupTextFile(fileFullPath);
			}

			public LogFileHandle(string fullPath)
			{
				SetupTextFile(fullPath);
			}

			void SetupTextFile(string fullFileName)
			{
				FileInfo finfo = new FileInfo(fullFileName);
				if (!finfo.Directory.Exists)
				{
					finfo.Directory.Create();
				}
				// Synchronized wraps the stream writer so concurrent WriteLine and Flush calls
				// from different threads are serialized.
				Writer = TextWriter.Synchronized(new StreamWriter(fullFileName, append: true));
				BasicLogWriter.WriteFormatedLine(Writer, "Logger Create", "Starting Logging");
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			protected virtual void Dispose(bool disposing)
			{
				if (!this._disposed)
				{
					if (disposing)
					{
						if (Writer != null)
						{
							Writer.Close();
							Writer.Dispose();
						}
					}
					_disposed = true;
				}
			}

			~LogFileHandle()
			{
				Dispose(false);
			}
		}

	}
}
