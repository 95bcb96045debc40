/*
 * Sorts numeric codes from display dlls into warnings and errors against a shared threshold and
 * raises the matching static event. Codes at or above the threshold are warnings and lower nonzero
 * codes are errors. Errors go through CalUISync so their handlers run on the UI context. The Async
 * variants post without waiting.
 */
using System;

namespace CalAppPlatform
{
	/// <summary>
	/// Reports errors and warnings raised by display dlls
	/// </summary>
	public static class DllMessages
	{
		private static object syncRoot = new Object();
		private static object syncAsyncRoot = new Object();
		public static event DllErrorEventHandler DllErrorEncountered;
		public static event DllErrorEventHandler DllWarningEncountered;
		/// <summary>
		/// With the default of 1000, a code of 1200 is a warning, while 5 or -3 are errors.
		/// </summary>
		private static int currentWarningLevel = 1000;

		public static bool ReportError(object originator, int errorVal, string errorStr = "")
		{
			int warningLevel;
			lock (syncRoot)
			{
				warningLevel = currentWarningLevel;
			}
			// Returns true only when an error was raised; warnings and a zero code return false,
			// and zero raises nothing.
			if (errorVal >= warningLevel)
			{
				OnWarningSync(originator, new DllErrorEventArgs(errorVal, errorStr));
				return false;
			}
			else if (errorVal != 0)
			{
				OnError(originator, new DllErrorEventArgs(errorVal, errorStr));
				return true;
			}
			return false;
		}

		public static bool ReportErrorAsync(object originator, int errorVal)
		{
			lock (syncAsyncRoot)
			{
				// Unlike ReportError, this has no zero check, so 0 falls below any positive
				// threshold and is raised as an error; ErrorString is always empty here.
				if (errorVal >= currentWarningLevel)
				{
					OnWarningAsync(originator, new DllErrorEventArgs(errorVal));
					return false;
				}
				else
				{
					OnErrorAsync(originator, new DllErrorEventArgs(errorVal));
					return true;
				}
			}
		}
		/// <summary>
		/// DoSendSync_ waits for the callback, so ReportError returns only after the error handlers
		/// have run.
		/// </summary>
		static void OnError(object sender, DllErrorEventArgs e)
		{
			// Copy to a temporary variable to be thread-safe.
			CalUISync.Instance.DoSendSync_((object a) =>
			{
				// The event is read when the callback runs on the UI context, not when it was
				// queued, so it reaches the subscribers present at that moment.
				DllErrorEventHandler handler = DllErrorEncountered;
				if (handler != null)
				{
					handler(sender, e);
				}

			}
			);
		}

		static void OnErrorAsync(object sender, DllErrorEventArgs e)
		{
			CalUISync.Instance.DoPostAsync_((object a) =>
			{
				DllErrorEventHandler handler = DllErrorEncountered;
				if (handler != null)
				{
					handler(sender, e);
				}

			}
			);
		}
		static void OnWarningSync(object sender, DllErrorEventArgs e)
		{
			// Warnings from ReportError are raised directly on the calling thread rather than
			// through CalUISync.
			DllErrorEventHandler handler = DllWarningEncountered;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		static void OnWarningAsync(object sender, DllErrorEventArgs e)
		{
			CalUISync.Instance.DoPostAsync_((object a) =>
			{
				DllErrorEventHandler handler = DllWarningEncountered;
				if (handler != null)
				{
					handler(sender, e);
				}

			}
			);
		}
		public static void SetErrorLevel(int warningLevel)
		{
			lock (syncRoot)
			{
				currentWarningLevel = warningLevel;
			}
		}
	}

	public class DllErrorEventArgs : EventArgs
	{
		private Int32 myErrorValue = 0;
		private string myErrorString = "";
		public DllErrorEventArgs(Int32 errorValue, string errorString = "")
		{
			myErrorString = errorString;
			myErrorValue = errorValue;

		}

		public Int32 ErrorValue
		{
			get { return myErrorValue; }
		}

		public string ErrorString
		{
			get { return myErrorString; }
		}

	}
}
