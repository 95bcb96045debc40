using System;
using System.Windows.Threading;

namespace CalAppPlatform
{
	public static class DelayedAction
	{
		/// <summary>
		/// Runs action once, after delay, on the dispatcher of the calling thread. The timer stops
		/// after its first tick.
		/// </summary>
		public static void Execute(Action action, TimeSpan delay)
		{
			var timer = new DispatcherTimer { Interval = delay, Tag = action };

			timer.Tick += Timer_Tick;
			timer.Start();
		}

		static void Timer_Tick(object sender, EventArgs e)
		{
			var timer = (DispatcherTimer)sender;
			var act = timer.Tag as Action;
			if (act != null)
			{
				act();
			}
			timer.Stop();
		}
	}
}
