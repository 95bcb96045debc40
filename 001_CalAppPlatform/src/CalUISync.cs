/*
 * Holds one process-wide SynchronizationContext, normally the UI thread's, and marshals callbacks
 * onto it. Posts queue without waiting, and sends block until the callback has run. When no
 * context is set, posts run through the delegate's BeginInvoke and sends run on the caller.
 */
using System.Threading;


namespace CalAppPlatform
{
	public class CalUISync
	{
		static object singletonLock = new object();
		static CalUISync _CalUISync = null;

		private CalUISync()
		{
		}

		public static CalUISync Instance
		{
			get
			{
				// The outer check skips the lock once the instance exists; the inner check stops
				// two racing threads from each creating one.
				if (_CalUISync == null)
				{
					lock (singletonLock)
					{
						if (_CalUISync == null)
						{
							_CalUISync = new CalUISync();
						}
					}
				}
				return _CalUISync;
			}
		}


		private SynchronizationContext mySync;
		public SynchronizationContext UISync
		{
			get { return mySync; }
			set { mySync = value; }
		}



		public void DoPostAsync_(SendOrPostCallback d)
		{
			DoPostAsync_(d, null);
		}

		public void DoPostAsync_(SendOrPostCallback d, object stateObject)
		{
			if (d != null)
			{
				if (mySync == null)
				{
					d.BeginInvoke(stateObject, null, null);
				}
				else
				{
					mySync.Post(d, stateObject);
				}
			}
		}

		public void DoSendSync_(SendOrPostCallback d)
		{
			DoSendSync_(d, null);
		}

		public void DoSendSync_(SendOrPostCallback d, object stateObject)
		{
			if (d != null)
			{
				// When the caller is already on the context, the callback runs inline instead of
				// going through Send.
				if (OnUIThreadOrSyncNull())
				{
					d(stateObject);
				}
				else
				{
					mySync.Send(d, stateObject);
				}
			}
		}


		private int OnUIThreadCount;
		private int OnBGThreadCount;
		bool OnUIThreadOrSyncNull()
		{
			if (mySync != null)
			{

				if (SynchronizationContext.Current != mySync)
				{
					OnBGThreadCount++;
				return false;

				}
				else
				{
					OnUIThreadCount++;
					return true;
				}
			}
			else
			{
				OnUIThreadCount++;
				return true;
			}
		}
	}
}
