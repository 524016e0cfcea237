using System;
using System.Threading;

namespace Talrovel.Studio
{
	/// <summary>
	/// The context the start runs commands in, as the application's dispatcher does: the continuations of asynchronous
	/// commands run where they are posted, and what an asynchronous command (async void) throws is reported instead of
	/// ending the process.
	/// </summary>
	internal class CommandSynchronizationContext : SynchronizationContext
	{
		private readonly Action<Exception> _report;

		public CommandSynchronizationContext(Action<Exception> report)
		{
			_report = report;
		}

		public override void Post(SendOrPostCallback d, object state)
		{
			try
			{
				d(state);
			}
			catch (Exception e)
			{
				_report(e);
			}
		}
	}
}
