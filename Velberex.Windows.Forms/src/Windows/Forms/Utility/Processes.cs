using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Utility
{
	/// <summary>
	/// Various list of operations to work with Windows processes
	/// </summary>
	public static class Processes
	{
		/// <summary>
		/// Gets a collection of processes
		/// </summary>
		/// <param name="flags"></param>
		/// <returns></returns>
		public static async Task<List<Process>> GetProcesses(ProcessFlags flags = ProcessFlags.Applications)
		{
			// The list is filled only inside the single worker task and is returned only after
			// that task completes, so it is never touched by two threads at once.
			List<Process> @out = new List<Process>();

			await Task.Run(() =>
			{
				Process[] processes = Process.GetProcesses();
				// The flag is reset to true after each process, so a process is always kept unless
				// the Applications filter rejects it.
				bool add = true;

				foreach (Process p in processes)
				{
					if (flags.HasFlag(ProcessFlags.Applications))
					{
						// With the Applications filter on, only processes that have a non-empty
						// main window title are kept.
						add = p.MainWindowTitle.Populated();
					}

					if (add) @out.Add(p);
					add = true;

				}
			}).ConfigureAwait(false);

			return @out;
		}
	}
}
