using System;
using System.Data.SqlTypes;

using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;

namespace CalAppPlatform
{
	/// <summary>
	/// Log Writer this gets injected into all other loggers
	/// Need to use this if we need mulithreading write to the one text file
	/// </summary>
	/// 

	public class AppLogger
	{
		/// <summary>
		/// Shared by every AppLogger instance and by the static methods, so constructing a new
		/// AppLogger replaces the writer for all callers.
		/// </summary>
		private static ICalLogWriter LogWriter;
		public static void SetLogWriter(ICalLogWriter logWriter)
		{
			if (logWriter == null)
			{
				throw new ArgumentNullException("logWriter");
			}
			// The switch notice goes through the previous writer, because the assignment below has
			// not happened yet.
			if (LogWriter != null)
			{
				LogMessage(LoggingCategory.Startup, "Switching Log Writer type " + logWriter.GetType()?.ToString());
			}
			LogWriter = logWriter;
		}

		/// <summary>
		/// "DI"
		/// </summary>
		/// <param name="logWriter">The instance of a writer that should be used </param>
		public AppLogger(ICalLogWriter logWriter)
		{
			SetLogWriter(logWriter);
		}


		/// <summary>
		/// The Level to be logged 
		/// Each bit represents a level to log.  Allows for logging to be flexible in diffeent
		/// situations or calls
		/// </summary>
		public int LogLevel
		{
			// Requires SetLogWriter or the constructor to have run first.
			get
			{
				return LogWriter.LogLevel;
			}
			set
			{
				// Only an actual change is written to the log.
				if (LogWriter.LogLevel != value)
				{
					LogWriter.LogLevel = value;
					LogWriter.WriteLog("Logging Message",
						String.Format("Logging level changed to {0}", value));
				}
			}
		}

		public void SetLogPath(string logPath)
		{
			if (LogWriter is ICalLoggingSettablePath)
			{
				(LogWriter as ICalLoggingSettablePath).SetLogPath(logPath);
			}
		}



		/// <summary>
		/// Main Calling function to log messages
		/// 
		/// </summary>
		/// <param name="device">EX: Timing, Display, Datasource, PC, etc</param>
		/// <param name="message"></param>
		public static void LogMessage(LoggingCategory device, string message)
		{
			// Null, empty or whitespace-only messages are dropped. With no writer set, the message
			// is dropped too.
			if (string.IsNullOrWhiteSpace(message))
			{
				return;
			}
			Stopwatch sw1 = new Stopwatch();
			Stopwatch sw2 = new Stopwatch();
			if (LogWriter != null)
			{
				sw1.Start();

				// Each line becomes its own log entry, and blank lines are removed.
				var messages = message.Split(MultiLineStringSeparator,
												StringSplitOptions.RemoveEmptyEntries);

				foreach (var item in messages)
				{
					LogWriter.WriteLog(device.ToString(), item);
				}
				sw1.Stop();

			}
			sw2.Start();
			sw2.Stop();

		}

		public static void LogMessageOverrideLogLevel(LoggingCategory device, string message)
		{
			if (string.IsNullOrWhiteSpace(message))
			{
				return;
			}
			if (LogWriter == null)
			{
				return;
			}
			int currentLevel = LogWriter.LogLevel;
			// Unless bit 64 is set or the level is exactly 256, the level is raised to 255 for
			// this write and restored afterwards. E.g. level 3 writes at 255, then goes back to 3.
			// Levels 64 and 256 are left as is.
			if ((currentLevel & 64) == 0 && (LogWriter.LogLevel != 256))
			{
				LogWriter.LogLevel = 255;
			}

			var messages = message.Split(MultiLineStringSeparator,
										StringSplitOptions.RemoveEmptyEntries);

			foreach (var item in messages)
			{
				LogWriter.WriteLog(device.ToString(), item);
			}

			if (LogWriter.LogLevel != currentLevel)
			{
				LogWriter.LogLevel = currentLevel;
			}

		}
		/// <summary>
		/// Writes a .net exception and its stack trace, including inner exceptions, to the log
		/// </summary>
		/// <param name="e"></param>
		public static void WriteExceptionMessage(Exception e)
		{
			if (LogWriter != null)
			{
				WriteToExceptionLog("Begin stack trace for Exception");
				WriteToExceptionLog(string.Empty);

				// Depth 0 is the outer exception, and each inner exception is written one level
				// deeper.
				WriteStackTrace(e, 0);

				WriteToExceptionLog(string.Empty);
				WriteToExceptionLog("End stack trace for Exception");


			}
		}

		static void WriteToExceptionLog(string message)
		{
			if (LogWriter != null)
			{
				LogWriter.WriteLogError(LoggingCategory.DotNetException.ToString(),
									message);
			}

		}


		static void WriteStackTrace(Exception e, int stackDepth)
		{

			if (e != null)
			{
				string originalTrace = e.StackTrace;
				// An exception with no stack trace is skipped, and so are its inner exceptions.
				if (originalTrace != null)
				{
					var traceLines = originalTrace.Split(MultiLineStringSeparator,
													StringSplitOptions.RemoveEmptyEntries);
					string initialMessasge;
					if (stackDepth == 0)
					{
						initialMessasge = "Top Level Exception:";
					}
					else
					{
						initialMessasge = string.Format( "Inner Exception {0}:", stackDepth);
					}

					WriteToExceptionLog(initialMessasge);

					WriteToExceptionLog(e.Message);
					WriteToExceptionLog(string.Empty);//seperator

					foreach (var item in traceLines)
					{
						WriteToExceptionLog(item);
					}



					if (e.InnerException != null)
					{
						WriteToExceptionLog(string.Empty);//seperator
						WriteStackTrace(e.InnerException, stackDepth + 1);
					}
				}
			}
		}
		/// <summary>
		/// Splits only on Environment.NewLine, so a lone line feed on Windows stays inside one
		/// entry.
		/// </summary>
		private static string[] MultiLineStringSeparator = new string[] { System.Environment.NewLine };
	}
}
