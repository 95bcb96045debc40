using System;
using System.Windows.Threading;

namespace CalAppPlatform
{
	public static class DelayedAction
	{
		public static void Execute(Action action, TimeSpan delay)
		{
			var timer = new DispatcherTimer { Interval = delay, Tag = action };

			timer.Tick += Timer_Tick;
			timer.Start();
		}

		static void Timer_Tick(object sender, EventArgs e)
		{
			var timer = (DispatcherTimer)sender;
			// Stopped first, so an action that pumps messages or throws cannot be ticked again.
			timer.Stop();
			var act = timer.Tag as Action;
			if (act != null)
			{
				act();
			}
		}
	}
}
