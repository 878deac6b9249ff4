/*
 * Runs an action once after a delay on a WinForms timer. The action is stored in the timer's Tag,
 * and the first tick stops the timer, invokes the action and disposes the timer.
 */
using Timer = System.Windows.Forms.Timer;

namespace Velberex;

public static class Timing
{
	public static void ExecuteAfterTimeout(int millisecs, Action action)
	{
		var t = new Timer()
		{
			Interval = millisecs,
		};

		t.Tick += timer_Tick;
		t.Tag = action;
		t.Start();
	}

	static void timer_Tick(object sender, EventArgs e)
	{
		if (sender is null)
			return;

		var tmr = (Timer)sender;
		if (tmr is null)
			return;

		if (tmr.Tag is not Action act)
			return;

		// prevent recursion
		tmr.Stop();
		act.Invoke();
		Utility.DisposeAndNull(ref tmr);
	}

}
